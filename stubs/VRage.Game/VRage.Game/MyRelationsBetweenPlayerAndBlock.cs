// Engine stand-in: how a player relates to a block's owner.

namespace VRage.Game
{
    public enum MyRelationsBetweenPlayerAndBlock
    {
        NoOwnership,
        Owner,
        FactionShare,
        Neutral,
        Enemies,
        Friends
    }
}
