// Engine stand-in: the broadcasting part of an antenna or beacon.
using VRage.Game.Components;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyDataBroadcaster : MyEntityComponentBase
    {
        public bool Closed => Entity == null || Entity.Closed;

        public long AntennaEntityId => Entity?.EntityId ?? 0;

        // Whether a player may use an antenna: its owner and the owner's faction may, and anyone when it has no owner.
        public bool CanBeUsedByPlayer(long playerId) => !(Entity is Sandbox.Game.Entities.MyCubeBlock block)
            || block.GetUserRelationToOwner(playerId) is VRage.Game.MyRelationsBetweenPlayerAndBlock.Owner or VRage.Game.MyRelationsBetweenPlayerAndBlock.FactionShare
            || Sandbox.Game.World.MySession.Static.Factions.GetPlayerFaction(block.OwnerId)?.IsMember(playerId) == true;
    }
}
