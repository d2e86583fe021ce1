// Engine stand-in: whether a relation to a block's owner lets a player use the block.
namespace VRage.Game
{
    public static partial class MyRelationsBetweenPlayerAndBlockExtensions
    {
        public static bool IsFriendly(this MyRelationsBetweenPlayerAndBlock relation) =>
            relation == MyRelationsBetweenPlayerAndBlock.NoOwnership || relation == MyRelationsBetweenPlayerAndBlock.Owner || relation == MyRelationsBetweenPlayerAndBlock.FactionShare || relation == MyRelationsBetweenPlayerAndBlock.Friends;
    }
}
