// Engine stand-in: a screen's place, size and controls; closing it now is closing it.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public abstract partial class MyGuiScreenBase
    {
        protected MyGuiScreenBase()
        {
        }

        protected MyGuiScreenBase(Vector2 position, Vector4? backgroundColor = null, Vector2? size = null, bool isTopMostScreen = false,
            string backgroundTexture = null, float backgroundTransition = 0f, float guiTransition = 0f)
        {
            Position = position;
            Size = size;
        }

        public Vector2 Position { get; set; }
        public Vector2? Size { get; set; }
        public bool EnabledBackgroundFade { get; set; }
        public MyGuiControls Controls { get; } = new MyGuiControls();

        public void CloseScreenNow() => CloseScreen();
    }
}
