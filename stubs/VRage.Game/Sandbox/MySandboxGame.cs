// Engine stand-in: the game loop: calls queued for the main thread (put off by some frames or not) run at once, and the game time follows the frames;
// the player's settings, the window's size in pixels (views are made at it); offline there is no dedicated server and NPCs are never held back for lack of memory.
using System;
using Sandbox.Engine.Utils;
using Sandbox.Game.World;
using VRage.Library.Utils;
using VRageMath;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public static MySandboxGame Static { get; } = new MySandboxGame();

        public static int TotalGamePlayTimeInMilliseconds => (int)(MySession.Static.GameplayFrameCounter * 1000L / 60);

        public static int TotalTimeInMilliseconds => TotalGamePlayTimeInMilliseconds;

        public MyTimeSpan TotalTime => new MyTimeSpan(MySession.Static.ElapsedGameTime.Ticks);

        public void Invoke(Action action, string invokerName, int delayFrames = 0) => action();

        public static MyConfig Config { get; } = new MyConfig();

        public static MyConfigDedicated ConfigDedicated => null;

        public static Vector2I ScreenSize { get; set; }

        public bool LimitNPCsOnLowMemory => false;
    }
}
