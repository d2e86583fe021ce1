// Engine stand-in: the game loop: calls queued for the main thread (put off by some frames or not) run at once, and the game time follows the frames.
using System;
using Sandbox.Game.World;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public static MySandboxGame Static { get; } = new MySandboxGame();

        public static int TotalGamePlayTimeInMilliseconds => (int)(MySession.Static.GameplayFrameCounter * 1000L / 60);

        public void Invoke(Action action, string invokerName, int delayFrames = 0) => action();
    }
}
