// Engine stand-in: the broadcasting part of an antenna or beacon.
using VRage.Game.Components;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyDataBroadcaster : MyEntityComponentBase
    {
        public bool Closed => Entity == null || Entity.Closed;

        public long AntennaEntityId => Entity?.EntityId ?? 0;

        // Whether a player may use an antenna (offline anyone may).
        public bool CanBeUsedByPlayer(long playerId) => true;
    }
}
