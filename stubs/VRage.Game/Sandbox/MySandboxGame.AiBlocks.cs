// Engine stand-in: a call put off by some frames runs at once offline (see MySandboxGame).
using System;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public void Invoke(Action action, string invokerName, int delayFrames) => action();
    }
}
