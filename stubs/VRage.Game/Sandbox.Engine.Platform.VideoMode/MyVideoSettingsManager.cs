// Engine stand-in: the video settings: the back buffer is the game window.
using VRageMath;

namespace Sandbox.Engine.Platform.VideoMode
{
    public static partial class MyVideoSettingsManager
    {
        public static MyRenderDeviceSettings CurrentDeviceSettings => new MyRenderDeviceSettings { BackBufferWidth = MySandboxGame.ScreenSize.X, BackBufferHeight = MySandboxGame.ScreenSize.Y };
    }

    public partial struct MyRenderDeviceSettings
    {
        public int BackBufferWidth;
        public int BackBufferHeight;
    }
}
