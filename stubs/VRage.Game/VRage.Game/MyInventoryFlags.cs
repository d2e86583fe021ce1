// Engine stand-in: whether an inventory takes and gives items.
using System;

namespace VRage.Game
{
    [Flags]
    public enum MyInventoryFlags
    {
        None = 0,
        CanReceive = 1,
        CanSend = 2,
    }
}
