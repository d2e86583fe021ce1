// Engine stand-in: how a user stands to a block's owner, as mods see it.
namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeBlock
    {
        MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId, MyRelationsBetweenPlayerAndBlock defaultNoUser);
    }
}
