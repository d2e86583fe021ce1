// Engine stand-in: whether the user is dragging the slider (a test sets it).
namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlSlider
    {
        public bool IsCurrentlyHandlingInput { get; set; }
    }
}
