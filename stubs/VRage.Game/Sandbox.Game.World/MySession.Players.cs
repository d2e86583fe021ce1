// Engine stand-in: the session's players and game mode; this machine's player: its identity, its character, the entity it controls, its GPS points and the admin powers switched on.
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using VRage.Game;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public MyPlayerCollection Players { get; } = new MyPlayerCollection();

        public MyPlayer LocalHumanPlayer => Players.GetPlayerById(new MyPlayer.PlayerId(Sync.MyId));

        public bool SurvivalMode { get; set; } = true;

        public long LocalPlayerId { get; set; }

        public MyCharacter LocalCharacter => LocalHumanPlayer?.Character;

        public IMyControllableEntity ControlledEntity => LocalHumanPlayer?.Controller?.ControlledEntity;

        public MyGpsCollection Gpss { get; } = new MyGpsCollection();

        public AdminSettingsEnum AdminSettings { get; set; }
    }
}
