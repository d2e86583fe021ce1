// Engine stand-in: the ownership of a block: its owner and with whom it is shared.
using VRage.Game;

namespace Sandbox.Game.Entities
{
    public partial class MyIDModule
    {
        public long Owner { get; set; }

        public MyOwnershipShareModeEnum ShareMode { get; set; }
    }
}
