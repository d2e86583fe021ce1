// Engine stand-in: the GUI's sounds; offline none is played.
namespace Sandbox.Graphics.GUI
{
    public enum GuiSounds
    {
        MouseClick,
        MouseOver
    }

    public static partial class MyGuiSoundManager
    {
        public static void PlaySound(GuiSounds sound) { }
    }
}
