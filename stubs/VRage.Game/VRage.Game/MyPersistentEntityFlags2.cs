// Engine stand-in: flags an entity keeps when saved.
using System;

namespace VRage.Game
{
    [Flags]
    public enum MyPersistentEntityFlags2
    {
        None = 0,
        InScene = 1 << 4,
    }
}
