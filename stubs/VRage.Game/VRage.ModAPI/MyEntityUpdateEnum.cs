// Engine stand-in: the update calls an entity or entity component asks for.
using System;

namespace VRage.ModAPI
{
    [Flags]
    public enum MyEntityUpdateEnum
    {
        NONE = 0,
        EACH_FRAME = 1,
        EACH_10TH_FRAME = 2,
        EACH_100TH_FRAME = 4,
        BEFORE_NEXT_FRAME = 8,
    }
}
