// Engine stand-in: the actions a character may take on a use object.
using System;

namespace VRage.Game.Entity.UseObject
{
    [Flags]
    public enum UseActionEnum
    {
        None = 0,
        Manipulate = 1 << 0,
        OpenTerminal = 1 << 1,
        OpenInventory = 1 << 2,
        PrimaryAction = 1 << 3,
        Planting = 1 << 4,
    }
}
