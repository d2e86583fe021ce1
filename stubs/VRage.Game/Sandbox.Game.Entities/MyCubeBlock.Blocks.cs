// Engine stand-in: how a user stands to a block's owner (owner, faction member, no owner, enemy), and a block as scripts see it.
using Sandbox.Game.World;
using VRage.Game;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock : VRage.Game.ModAPI.Ingame.IMyCubeBlock
    {
        public MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId, MyRelationsBetweenPlayerAndBlock defaultNoUser)
        {
            if (identityId == 0)
                return defaultNoUser;
            if (OwnerId == 0)
                return MyRelationsBetweenPlayerAndBlock.NoOwnership;
            if (OwnerId == identityId)
                return MyRelationsBetweenPlayerAndBlock.Owner;
            return MySession.Static.Factions.GetPlayerFaction(OwnerId)?.IsMember(identityId) == true ? MyRelationsBetweenPlayerAndBlock.FactionShare : MyRelationsBetweenPlayerAndBlock.Enemies;
        }
    }
}
