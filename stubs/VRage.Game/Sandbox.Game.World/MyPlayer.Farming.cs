// Engine stand-in: the player whose character this is.
using System.Linq;
using Sandbox.Game.Entities.Character;

namespace Sandbox.Game.World
{
    public partial class MyPlayer
    {
        public static MyPlayer GetPlayerFromCharacter(MyCharacter character) => MySession.Static.Players.GetOnlinePlayers().FirstOrDefault(player => player.Character == character);
    }
}
