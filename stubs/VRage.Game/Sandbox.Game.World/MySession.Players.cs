// Engine stand-in: the session's players and game mode.
using Sandbox.Game.Multiplayer;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public MyPlayerCollection Players { get; } = new MyPlayerCollection();

        public MyPlayer LocalHumanPlayer => Players.GetPlayerById(new MyPlayer.PlayerId(Sync.MyId));

        public bool SurvivalMode { get; set; } = true;
    }
}
