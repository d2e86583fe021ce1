// Engine stand-in: which parallel updates an entity asks for.
using System;

namespace Sandbox.Game.Entities
{
    [Flags]
    public enum MyParallelUpdateFlags
    {
        None = 0, EachFrameParallel = 1,
    }
}
