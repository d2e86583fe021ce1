// Engine stand-in: a block with the generic screen: its panel (made when it inits), a texture selected on it, and the calls when the block starts or stops working.
using Sandbox.Game.Entities.Blocks;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyFunctionalBlock
    {
        public virtual bool UseGenericLcd => false;

        public MyTextPanelComponent PanelComponent { get; private set; }

        public MyMultiTextPanelComponent MultiTextPanel { get; set; }

        protected virtual void OnStartWorking() { }

        protected virtual void OnStopWorking() { }

        public void OnSelectImageSuccess(int panelIndex, int[] selection) => PanelComponent?.SelectItems(selection);

        /// <summary>The screen is made as the block inits (its owners set it up before the next frame), and follows its working state.</summary>
        private void InitLcd()
        {
            if (!UseGenericLcd || PanelComponent != null)
                return;
            PanelComponent = new MyTextPanelComponent();
            NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
            IsWorkingChanged += block =>
            {
                if (IsWorking)
                    OnStartWorking();
                else
                    OnStopWorking();
            };
        }
    }
}
