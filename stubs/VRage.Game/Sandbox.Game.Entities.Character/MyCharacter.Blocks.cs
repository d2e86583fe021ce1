// Engine stand-in: whether a player (not a bot) controls a character, and its identity.
using System.Linq;
using Sandbox.Game.World;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public bool IsPlayer => MySession.Static.Players.GetOnlinePlayers().Any(player => player.Character == this && !player.IsBot);

        public MyIdentity GetIdentity() => MySession.Static.Players.GetOnlinePlayers().FirstOrDefault(player => player.Character == this)?.Identity;
    }
}
