// Engine stand-in: the tool tip of a GUI control.
namespace Sandbox.Graphics.GUI
{
    public partial class MyToolTips
    {
        public MyToolTips(string toolTip = null) { }
    }
}
