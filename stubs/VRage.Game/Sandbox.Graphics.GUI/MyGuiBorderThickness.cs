// Engine stand-in: the padding of a control's content, in screen units.
namespace Sandbox.Graphics.GUI
{
    public partial struct MyGuiBorderThickness
    {
        public float Left, Right, Top, Bottom;

        public MyGuiBorderThickness(float value = 0f) : this(value, value) { }

        public MyGuiBorderThickness(float horizontal, float vertical)
        {
            Left = Right = horizontal;
            Top = Bottom = vertical;
        }
    }
}
