// Engine stand-in: the mod interface of a terminal block (its name and its detailed info), and its terminal controls.
using Sandbox.Game.Screens.Terminal.Controls;
using System.Text;
using Sandbox.ModAPI;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyTerminalBlock : IMyTerminalBlock
    {
        string IMyTerminalBlock.CustomName => CustomName.ToString();

        public string DisplayNameText => DisplayName;

        public StringBuilder GetDetailedInfo() => DetailedInfo;

        /// <summary>Whether CreateTerminalControls adds the controls of the block's components too.</summary>
        protected bool m_createControlsForComponents = true;

        protected virtual void CreateTerminalControls() { }

        protected void CreateTerminalsComponentControls<T>() where T : MyTerminalBlock
        {
            foreach (VRage.Game.Components.MyComponentBase component in Components)
                (component as Sandbox.Game.Screens.Terminal.Controls.IMyTerminalControlsProviderComponent)?.CreateTerminalControls<T>();
        }
    }
}
