// Engine stand-in: the powers an admin has switched on.
using System;

namespace VRage.Game
{
    [Flags]
    public enum AdminSettingsEnum
    {
        None = 0,
        UseTerminals = 1 << 0,
        Untargetable = 1 << 1,
    }
}
