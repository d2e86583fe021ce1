// Engine stand-in: whether an identity has a player in the session.
namespace Sandbox.Game.Multiplayer
{
    public partial class MyPlayerCollection
    {
        public bool IsPlayerOnline(long identityId) => TryGetPlayer(identityId) != null;
    }
}
