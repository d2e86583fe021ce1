// Engine stand-in: the ownership of a block: its owner and with whom it is shared.
using VRage.Game;

namespace Sandbox.Game.Entities
{
    public partial class MyIDModule
    {
        public long Owner { get; set; }

        public MyOwnershipShareModeEnum ShareMode { get; set; }

        // How players and blocks relate; offline there are no factions, so another owner is an enemy and no owner is neutral.
        public static MyRelationsBetweenPlayers GetRelationPlayerPlayer(long identity1, long identity2, MyRelationsBetweenFactions defaultFactionRelations = MyRelationsBetweenFactions.Enemies,
            MyRelationsBetweenPlayers defaultRelation = MyRelationsBetweenPlayers.Enemies, bool checkFactions = true, bool checkAdmin = false) =>
            identity1 == identity2 ? MyRelationsBetweenPlayers.Self : identity1 == 0 || identity2 == 0 ? MyRelationsBetweenPlayers.Neutral : defaultRelation;

        public static MyRelationsBetweenPlayerAndBlock GetRelationPlayerBlock(long owner, long user, MyOwnershipShareModeEnum share, MyRelationsBetweenPlayerAndBlock noFactionResult,
            MyRelationsBetweenFactions defaultFactionRelations, MyRelationsBetweenPlayerAndBlock defaultShareWithAllRelations = MyRelationsBetweenPlayerAndBlock.FactionShare) =>
            owner == 0 || user == 0 ? MyRelationsBetweenPlayerAndBlock.Neutral : owner == user ? MyRelationsBetweenPlayerAndBlock.Owner : noFactionResult;
    }
}
