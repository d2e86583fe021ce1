// Engine stand-in: a player of the session: its id, identity and character.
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
    }
}
