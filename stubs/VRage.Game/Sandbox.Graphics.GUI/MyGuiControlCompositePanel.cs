// Engine stand-in: a background panel of a GUI screen.
namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlCompositePanel : MyGuiControlBase
    {
        public bool BorderHighlightEnabled { get; set; }
    }
}
