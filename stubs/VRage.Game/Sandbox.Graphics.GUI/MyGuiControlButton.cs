// Engine stand-in: a GUI button; ButtonClicked is raised when it is pressed.
using System;
using System.Text;
using VRage.Game;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlButton : MyGuiControlBase
    {
        public string Text { get; set; }
        public MyGuiControlButtonStyleEnum VisualStyle { get; set; }

        public event Action<MyGuiControlButton> ButtonClicked;

        public static StyleDefinition GetVisualStyle(MyGuiControlButtonStyleEnum style) => new StyleDefinition();

        public partial class StyleDefinition
        {
            public MyGuiCompositeTexture NormalTexture { get; set; } = new MyGuiCompositeTexture();
        }
    }
}
