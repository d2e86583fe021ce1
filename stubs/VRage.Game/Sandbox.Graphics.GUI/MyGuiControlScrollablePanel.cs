// Engine stand-in: a panel that scrolls the control it holds; offline nothing scrolls.
namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlScrollablePanel : MyGuiControlBase
    {
        public MyGuiControlScrollablePanel(MyGuiControlBase scrolledControl)
        {
        }

        public bool ScrollbarVEnabled { get; set; }

        public void SetVerticalScrollbarValue(float value) { }
    }
}
