// Engine stand-in: the ownership of a block: its owner and with whom it is shared.
using Sandbox.Game.World;
using VRage.Game;

namespace Sandbox.Game.Entities
{
    public partial class MyIDModule
    {
        public long Owner { get; set; }

        public MyOwnershipShareModeEnum ShareMode { get; set; }

        // How players and blocks relate: the same identity is itself, no identity is neutral, members of one faction are allies, else their
        // factions' relation (the default one where only one has a faction, the default relation where neither has).
        public static MyRelationsBetweenPlayers GetRelationPlayerPlayer(long identity1, long identity2, MyRelationsBetweenFactions defaultFactionRelations = MyRelationsBetweenFactions.Enemies,
            MyRelationsBetweenPlayers defaultRelation = MyRelationsBetweenPlayers.Enemies, bool checkFactions = true, bool checkAdmin = false)
        {
            if (identity1 == identity2)
                return MyRelationsBetweenPlayers.Self;
            if (identity1 == 0 || identity2 == 0)
                return MyRelationsBetweenPlayers.Neutral;
            MyRelationsBetweenFactions? relation = checkFactions ? GetRelationBetweenFactions(identity1, identity2, defaultFactionRelations) : null;
            return relation == null ? defaultRelation : relation == MyRelationsBetweenFactions.Friends ? MyRelationsBetweenPlayers.Allies
                : relation == MyRelationsBetweenFactions.Neutral ? MyRelationsBetweenPlayers.Neutral : MyRelationsBetweenPlayers.Enemies;
        }

        // A block shared with all is the given relation to everyone, shared with its faction a faction share to its members (else friends).
        public static MyRelationsBetweenPlayerAndBlock GetRelationPlayerBlock(long owner, long user, MyOwnershipShareModeEnum share, MyRelationsBetweenPlayerAndBlock noFactionResult,
            MyRelationsBetweenFactions defaultFactionRelations, MyRelationsBetweenPlayerAndBlock defaultShareWithAllRelations = MyRelationsBetweenPlayerAndBlock.FactionShare)
        {
            if (owner == 0 || user == 0)
                return MyRelationsBetweenPlayerAndBlock.Neutral;
            if (owner == user)
                return MyRelationsBetweenPlayerAndBlock.Owner;
            if (share == MyOwnershipShareModeEnum.All)
                return defaultShareWithAllRelations;
            MyRelationsBetweenFactions? relation = GetRelationBetweenFactions(owner, user, defaultFactionRelations);
            if (relation == null)
                return noFactionResult;
            if (MySession.Static.Factions.GetPlayerFaction(owner) == MySession.Static.Factions.GetPlayerFaction(user))
                return share == MyOwnershipShareModeEnum.Faction ? MyRelationsBetweenPlayerAndBlock.FactionShare : MyRelationsBetweenPlayerAndBlock.Friends;
            return relation == MyRelationsBetweenFactions.Friends ? MyRelationsBetweenPlayerAndBlock.Friends
                : relation == MyRelationsBetweenFactions.Neutral ? MyRelationsBetweenPlayerAndBlock.Neutral : MyRelationsBetweenPlayerAndBlock.Enemies;
        }

        /// <summary>Friends within one faction, else the relation between the two factions; null when neither has a faction.</summary>
        private static MyRelationsBetweenFactions? GetRelationBetweenFactions(long identity1, long identity2, MyRelationsBetweenFactions defaultFactionRelations)
        {
            MyFaction faction1 = MySession.Static.Factions.GetPlayerFaction(identity1), faction2 = MySession.Static.Factions.GetPlayerFaction(identity2);
            if (faction1 == null && faction2 == null)
                return null;
            if (faction1 == faction2)
                return MyRelationsBetweenFactions.Friends;
            return faction1 == null || faction2 == null ? defaultFactionRelations : MySession.Static.Factions.GetRelationBetweenFactions(faction1.FactionId, faction2.FactionId).Item1;
        }
    }
}
