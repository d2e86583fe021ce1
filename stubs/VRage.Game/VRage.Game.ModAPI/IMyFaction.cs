// Engine stand-in: a faction as mods see it: whether a player is a member.
namespace VRage.Game.ModAPI
{
    public partial interface IMyFaction
    {
        bool IsMember(long playerId);
    }
}
