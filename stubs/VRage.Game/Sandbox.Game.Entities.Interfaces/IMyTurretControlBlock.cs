// Engine stand-in: a custom turret controller as mods see it: the block whose direction it aims with.
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyTurretControlBlock
    {
        MyTerminalBlock GetDirectionSource();
    }
}
