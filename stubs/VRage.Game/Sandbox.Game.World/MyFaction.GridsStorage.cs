// Engine stand-in: whether a player is a member of the faction.
namespace Sandbox.Game.World
{
    public partial class MyFaction
    {
        public bool IsMember(long playerId) => Members.Contains(playerId);
    }
}
