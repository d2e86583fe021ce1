// Engine stand-in: a screen of a given class made with its arguments.
namespace Sandbox.Graphics.GUI
{
    public static partial class MyGuiSandbox
    {
        public static T CreateScreen<T>(params object[] args) where T : MyGuiScreenBase => (T)CreateScreen(typeof(T), args);
    }
}
