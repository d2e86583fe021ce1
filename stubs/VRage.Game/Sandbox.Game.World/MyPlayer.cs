// Engine stand-in: a player of the session: its id, identity and character.
using System.Linq;
using Sandbox.Game.Entities.Character;

namespace Sandbox.Game.World
{
    public partial class MyPlayer
    {
        public partial struct PlayerId
        {
            public ulong SteamId;

            public int SerialId;

            public PlayerId(ulong steamId, int serialId = 0)
            {
                SteamId = steamId;
                SerialId = serialId;
            }
        }

        public PlayerId Id { get; set; }

        public MyIdentity Identity { get; set; }

        public MyCharacter Character => Identity?.Character;

        public string DisplayName => Identity?.DisplayName;

        public bool IsBot { get; set; }

        // A player that a human plays (not a bot), and what it controls.
        public bool IsRealPlayer => !IsBot;

        public MyEntityController Controller { get; } = new MyEntityController();

        // The player whose character this is.
        public static MyPlayer GetPlayerFromCharacter(MyCharacter character) => MySession.Static.Players.GetOnlinePlayers().FirstOrDefault(player => player.Character == character);
    }
}
