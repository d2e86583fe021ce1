/*
 * Spawns NPC humanoid bots into free seats on faction station grids while a human player is inside
 * the station's safe zone, and removes them once no human is within 1000 units. It runs only on
 * the server and does its work on every 120th after-simulation call. Each working pass first seats
 * bots queued during the previous pass, then syncs its per-safe-zone records with the factions'
 * stations. It then moves each station through its reserve, spawn-one-per-pass and despawn steps.
 * A spawn is linked to its cockpit through a map keyed by bot serial number, which the bot-created
 * event reads to queue the attachment that the next pass performs.
 */
using Sandbox.Definitions;
using Sandbox.Game.AI;
using Sandbox.Game.AI.BehaviorTree;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using System;
using System.Collections.Generic;
using System.Linq;
using VRageMath;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.AI.Bot;
using VRage.Library.Utils;

namespace SpaceEngineers.Game.AI
{
    /// <summary>
    /// Manages bot spawning for NPC faction stations.
    /// </summary>
    [MySessionComponentDescriptor(MyUpdateOrder.AfterSimulation, 503)]
    public class MyStationBotComponent : MySessionComponentBase
    {
        /// <summary>
        /// Counts calls to UpdateAfterSimulation, not time; m_waitForUpdate is reset to this after
        /// each working pass.
        /// </summary>
        private const int UPDATE_INTERVAL = 120;
        /// <summary>
        /// Compared as a squared distance (1,000,000) against human characters' positions relative
        /// to the safe zone's position.
        /// </summary>
        private const float DESPAWN_DIST = 1000f;
        /// <summary>
        /// Target number of living bots within the safe-zone radius; bots already there count
        /// toward it, so 1 nearby bot leaves 3 to spawn.
        /// </summary>
        private const int MAX_BOTS_PER_STATION = 4;
        /// <summary>
        /// Passed as the duration to ReserveEntity for each cockpit picked during initialization.
        /// </summary>
        private const long COCKPIT_RESERVATION_TIME_MS = 30000;

        /// <summary>
        /// Used for even spawn indices; the female subtype is used for odd ones.
        /// </summary>
        private const string BOT_SUBTYPE_ASTRONAUT = "Astronaut";
        private const string BOT_SUBTYPE_FEMALE_ASTRONAUT = "Female_Astronaut";

        /// <summary>
        /// Tracks runtime state for each station.
        /// </summary>
        private class StationBotInfo
        {
            public MyFactionStation Station;
            public MyFaction Faction;
            /// <summary>
            /// Serial numbers this station removes on despawn, including pre-existing nearby bots
            /// adopted during initialization.
            /// </summary>
            public readonly List<int> SpawnedBotIds = new List<int>();
            /// <summary>
            /// Reserved seats still waiting for a bot; consumed from the front, one per update
            /// pass.
            /// </summary>
            public readonly List<MyCockpit> PendingCockpits = new List<MyCockpit>();
            /// <summary>
            /// When true, only the despawn check runs for this station.
            /// </summary>
            public bool BotsSpawned;
            /// <summary>
            /// Drives the alternating bot subtype; reset to zero on initialization and on despawn.
            /// </summary>
            public int NextBotIndex;
        }

        // Reusable list to avoid allocations during updates
        private readonly List<long> m_stationsToRemove = new List<long>();

        // Reusable list of candidate cockpits
        private readonly List<MyCockpit> m_tmpCockpits = new List<MyCockpit>();

        /// <summary>
        /// Keyed by the station's safe-zone entity id, so each safe zone has at most one record.
        /// </summary>
        private readonly Dictionary<long, StationBotInfo> m_trackedStations = new Dictionary<long, StationBotInfo>();
        private int m_waitForUpdate = UPDATE_INTERVAL;

        private struct PendingBotSpawnData
        {
            public MyCockpit Cockpit;
            public MyFaction Faction;
        }
        /// <summary>
        /// Filled by SpawnNextBotForStation under the serial number SpawnNewBot returned, then read
        /// and removed by OnBotCreatedEvent.
        /// </summary>
        private readonly Dictionary<int, PendingBotSpawnData> m_pendingBotSpawns = new Dictionary<int, PendingBotSpawnData>();

        private struct PendingCockpitAttachment
        {
            public int BotSerialNum;
            public MyCockpit Cockpit;
            public int Seed;
        }
        /// <summary>
        /// Filled by OnBotCreatedEvent and drained at the start of the next working pass.
        /// </summary>
        private readonly List<PendingCockpitAttachment> m_pendingCockpitAttachments = new List<PendingCockpitAttachment>();

        /// <summary>
        /// LoadData subscribes to MyAIComponent.Static's event, so that component is listed as a
        /// dependency.
        /// </summary>
        public override Type[] Dependencies => new[] { typeof(MyAIComponent) };

        public override void LoadData()
        {
            base.LoadData();
            // Clients neither subscribe nor update, so all spawning decisions are made on the
            // server.
            if (!Sync.IsServer)
                return;
            MyAIComponent.Static.BotCreatedEvent += OnBotCreatedEvent;
        }

        protected override void UnloadData()
        {
            base.UnloadData();
            if (!Sync.IsServer)
                return;

            // Mirrors the subscription in LoadData, which was also made only on the server.
            MyAIComponent.Static.BotCreatedEvent -= OnBotCreatedEvent;
        }

        public override void UpdateAfterSimulation()
        {
            if (!Sync.IsServer)
                return;

            if (!MySession.Static.Ready)
                return;

            // Decrement-then-test: with the interval at 120, the body runs on every 120th call
            // once the session is ready.
            m_waitForUpdate--;
            if (m_waitForUpdate > 0)
                return;

            m_waitForUpdate = UPDATE_INTERVAL;

            // Attachments run first, so bots created during the previous pass are seated now,
            // after their character's parent has been set.
            ProcessPendingCockpitAttachments();
            UpdateTrackedStations();

            // Update existing stations
            foreach (var (safeZoneId, info) in m_trackedStations)
            {
                // A missing safe-zone entity clears any bots or reservations but keeps the record,
                // so spawning can resume if the entity is found again.
                if (!MyEntities.TryGetEntityById(safeZoneId, out MySafeZone safeZone))
                {
                    if (info.BotsSpawned || info.PendingCockpits.Count > 0)
                        DespawnBotsForStation(info);
                    continue;
                }

                // Each station is in one of three states per pass: populated (check for despawn),
                // spawning (one bot per pass from the queue) or idle (wait for a human in the safe
                // zone).
                if (info.BotsSpawned)
                {
                    if (!IsAnyPlayerNearStation(safeZone))
                        DespawnBotsForStation(info);
                }
                else if (info.PendingCockpits.Count > 0)
                {
                    SpawnNextBotForStation(info);
                    // The flag is set only when a spawn in this loop empties the queue. For
                    // example, with 3 reserved seats, initialization spawns one, and the next two
                    // passes spawn the rest, the second of them setting BotsSpawned.
                    if (info.PendingCockpits.Count == 0)
                        info.BotsSpawned = true;
                }
                else
                {
                    if (IsPlayerInSafeZone(safeZone))
                        InitializeStationSpawning(info);
                }
            }
        }

        /// <summary>
        /// Updates tracked stations based on currently active safe zones.
        /// </summary>
        private void UpdateTrackedStations()
        {
            // Stations that have both a safe zone and a station grid are added; existing records
            // are not refreshed here.
            foreach (var (_, faction) in MySession.Static.Factions)
            {
                foreach (IMyFactionStation station in faction.Stations)
                {
                    if (station is not MyFactionStation myStation)
                        continue;
                    if (myStation.SafeZoneEntityId == 0 || myStation.StationEntityId == 0)
                        continue;
                    if (m_trackedStations.ContainsKey(myStation.SafeZoneEntityId))
                        continue;
                    StationBotInfo info = new StationBotInfo
                    {
                        Station = myStation,
                        Faction = faction,
                    };
                    m_trackedStations[myStation.SafeZoneEntityId] = info;
                }
            }

            // Removal is deferred to a second loop because the dictionary can't be modified while
            // it is being enumerated.
            m_stationsToRemove.Clear();
            foreach (var (safeZoneId, info) in m_trackedStations)
            {
                // A tracked station whose ids were cleared has its bots removed and its record
                // dropped.
                if (info.Station.SafeZoneEntityId == 0 || info.Station.StationEntityId == 0)
                {
                    DespawnBotsForStation(info);
                    m_stationsToRemove.Add(safeZoneId);
                }
            }
            foreach (long safeZoneId in m_stationsToRemove)
            {
                m_trackedStations.Remove(safeZoneId);
            }
        }

        /// <summary>
        /// Called when first player enters station safezone. 
        /// Determines how many bots need to spawn and reserves cockpits.
        /// </summary>
        private void InitializeStationSpawning(StationBotInfo info)
        {
            // Without the station grid nothing is reserved and the station stays idle, so a later
            // pass retries while a player is in the zone.
            if (!MyEntities.TryGetEntityById(info.Station.StationEntityId, out MyCubeGrid grid))
                return;

            Vector3D stationPos = info.Station.Position;
            // Squared radius, so distances are compared without a square root.
            float safeZoneRadiusSq = MyFactionStation.SAFEZONE_SIZE * MyFactionStation.SAFEZONE_SIZE;

            // Count existing bots near the station
            int currentBotCount = 0;
            foreach (var player in Sync.Players.GetOnlinePlayers())
            {
                // Serial id 0 is a human player; only players backed by a humanoid bot are
                // counted.
                if (player.Id.SerialId == 0)
                    continue;

                if (MyAIComponent.Static.Bots.TryGetBot<MyHumanoidBot>(player.Id.SerialId) == null)
                    continue;

                MyCharacter character = player.Character;
                if (character == null || character.IsDead)
                    continue;

                if (Vector3D.DistanceSquared(character.PositionComp.GetPosition(), stationPos) > safeZoneRadiusSq)
                    continue;

                currentBotCount++;
                int serialNum = player.Id.SerialId;
                // Nearby bots are adopted so that this station despawns them too; the Contains
                // check keeps repeated initializations from adding duplicates.
                if (!info.SpawnedBotIds.Contains(serialNum))
                    info.SpawnedBotIds.Add(serialNum);
            }

            // For example, 1 living bot in range gives 4 - 1 = 3 needed; 4 or more marks the
            // station populated without spawning.
            int botsNeeded = MAX_BOTS_PER_STATION - currentBotCount;
            if (botsNeeded <= 0)
            {
                info.BotsSpawned = true;
                return;
            }

            // Find and reserve available cockpits
            m_tmpCockpits.Clear();
            foreach (MyCubeBlock block in grid.GetFatBlocks())
            {
                if (block is not MyCockpit cockpit)
                    continue;
                // Skips cryo chambers, cockpits whose definition enables ship control, and
                // non-functional or occupied seats.
                if (block is MyCryoChamber ||
                    ((MyShipControllerDefinition)cockpit.BlockDefinition).EnableShipControl ||
                    !cockpit.IsFunctional ||
                    cockpit.Pilot != null)
                    continue;
                if (MyAiTargetManager.Static != null &&
                    MyAiTargetManager.Static.IsEntityReserved(cockpit.EntityId))
                    continue;

                m_tmpCockpits.Add(cockpit);
            }

            // Shuffling before taking the first N spreads bots over random seats rather than
            // following grid order.
            ShuffleList(m_tmpCockpits);
            // For example, 3 bots needed with 2 free seats reserves 2.
            int cockpitsToReserve = Math.Min(botsNeeded, m_tmpCockpits.Count);

            info.PendingCockpits.Clear();
            for (int i = 0; i < cockpitsToReserve; i++)
            {
                MyCockpit cockpit = m_tmpCockpits[i];
                info.PendingCockpits.Add(cockpit);
                MyAiTargetManager.Static?.ReserveEntity(cockpit.EntityId, COCKPIT_RESERVATION_TIME_MS);
            }

            info.NextBotIndex = 0;
            m_tmpCockpits.Clear();
            // The first bot is spawned immediately; the rest follow one per pass from
            // UpdateAfterSimulation.
            SpawnNextBotForStation(info);
        }

        /// <summary>
        /// Returns the bot definition for the station bot at the given index (alternates Astronaut / Female_Astronaut).
        /// </summary>
        private static MyAgentDefinition GetStationBotDefinition(int index)
        {
            // For example, index 0 gives Astronaut, 1 gives Female_Astronaut and 2 gives Astronaut
            // again.
            string subtype = (index % 2 == 0) ? BOT_SUBTYPE_ASTRONAUT : BOT_SUBTYPE_FEMALE_ASTRONAUT;
            var botId = new MyDefinitionId(typeof(MyObjectBuilder_HumanoidBot), subtype);
            if (!MyDefinitionManager.Static.TryGetBotDefinition(botId, out var botDefinition))
                return null;
            // Null if the definition is missing or is not an agent definition; the caller then
            // skips that seat.
            return botDefinition as MyAgentDefinition;
        }

        /// <summary>
        /// Spawns the bot for the next pending cockpit.
        /// </summary>
        private void SpawnNextBotForStation(StationBotInfo info)
        {
            if (info.PendingCockpits.Count == 0)
                return;

            MyCockpit cockpit = info.PendingCockpits[0];
            // The seat is dequeued before the checks, so a closed or occupied seat is dropped
            // rather than retried.
            info.PendingCockpits.RemoveAt(0);

            if (cockpit == null || cockpit.Closed || cockpit.Pilot != null)
                return;

            MyAgentDefinition botDefinition = GetStationBotDefinition(info.NextBotIndex);
            // The index advances even if the definition lookup fails, which keeps the alternation
            // tied to seat order.
            info.NextBotIndex++;

            if (botDefinition == null)
                return;

            // The bot is spawned at the cockpit's position; a serial of 0 is treated as no bot
            // created.
            int botSerialNum = MyAIComponent.Static.SpawnNewBot(botDefinition, cockpit.WorldMatrix.Translation, false, true);
            if (botSerialNum == 0)
                return;

            // Store data to be used when bot is created and attached.
            m_pendingBotSpawns[botSerialNum] = new PendingBotSpawnData
            {
                Cockpit = cockpit,
                Faction = info.Faction
            };

            // Recorded so that despawn removes this bot even if it never gets seated.
            info.SpawnedBotIds.Add(botSerialNum);
        }

        /// <summary>
        /// Called when a bot is created. Queues the pilot to be attached to the cockpit
        /// on the next update, as character.Parent is not yet set at this point.
        /// </summary>
        private void OnBotCreatedEvent(int botSerialNum, MyBotDefinition botDefinition)
        {
            // Only bots this component spawned have an entry; all other bot creations are ignored.
            if (!m_pendingBotSpawns.TryGetValue(
                botSerialNum, out PendingBotSpawnData data))
                return;

            // Removed before the remaining checks, so a failed check leaves no stale entry behind.
            m_pendingBotSpawns.Remove(botSerialNum);

            if (!Sync.Players.TryGetPlayerById(
                new MyPlayer.PlayerId(Sync.MyId, botSerialNum), out MyPlayer botPlayer))
                return;

            if (botPlayer.Character is not MyCharacter character ||
                data.Cockpit is not MyCockpit cockpit ||
                cockpit.Pilot != null)
                return;

            // Suspended until ProcessPendingCockpitAttachments seats the bot and resumes its
            // updates.
            if (MyAIComponent.Static.Bots.TryGetBot<MyAgentBot>(botSerialNum) is { } agentBot)
                agentBot.UpdatesSuspended = true;

            // The seed is drawn now and passed to AttachPilot on the next pass.
            m_pendingCockpitAttachments.Add(new PendingCockpitAttachment
            {
                BotSerialNum = botSerialNum,
                Cockpit = cockpit,
                Seed = MyRandom.Instance.Next(0, 1000000)
            });

            MyAgentDefinition agentDefinition = botDefinition as MyAgentDefinition;
            if (agentDefinition != null &&
                data.Faction is MyFaction faction)
            {
                // Colouring and faction joining both need an agent definition and a faction from
                // the spawn data.
                if (agentDefinition.UseFactionColor)
                    character.Render.ColorMaskHsv = faction.CustomColor;

                if (agentDefinition.JoinSpawnerFaction)
                    MySession.Static.Factions.AddPlayerToFactionServer(
                        botPlayer.Identity.IdentityId, faction.FactionId);
            }

            // Disables the character's radio broadcaster both now and for later enable requests.
            if (agentDefinition != null && agentDefinition.DisableBroadcasting && character.RadioBroadcaster != null)
            {
                character.RadioBroadcaster.WantsToBeEnabled = false;
                character.RadioBroadcaster.Enabled = false;
            }
        }

        /// <summary>
        /// Processes pending cockpit attachments from the previous update.
        /// Called at the start of UpdateAfterSimulation so the character's Parent
        /// is properly set before AttachPilot is called.
        /// </summary>
        private void ProcessPendingCockpitAttachments()
        {
            // Iterating backward lets each entry be removed by index without shifting entries not
            // yet visited. Every entry is removed, whether or not its attachment succeeds.
            for (int i = m_pendingCockpitAttachments.Count - 1; i >= 0; i--)
            {
                var pending = m_pendingCockpitAttachments[i];
                m_pendingCockpitAttachments.RemoveAt(i);

                if (!Sync.Players.TryGetPlayerById(
                    new MyPlayer.PlayerId(Sync.MyId, pending.BotSerialNum),
                    out MyPlayer botPlayer))
                    continue;

                // Dead characters, missing cockpits or seats already taken cause the attachment to
                // be dropped.
                if (botPlayer.Character is not MyCharacter character ||
                    character.IsDead ||
                    pending.Cockpit == null ||
                    pending.Cockpit.Pilot != null)
                    continue;

                pending.Cockpit.AttachPilot(character, pending.Seed, false, false, false);
                // The reservation made during initialization is released once the seat has a
                // pilot.
                MyAiTargetManager.Static?.UnreserveEntity(pending.Cockpit.EntityId);

                // Set behavior choice in the bot's memory to prevent Astronaut tree
                // from re-running goal selection on the first tick
                var bot = MyAIComponent.Static.Bots.TryGetBot<MyHumanoidBot>(pending.BotSerialNum);
                if (bot?.BotMemory?.CurrentTreeBotMemory is MyPerTreeBotMemory memory)
                {
                    memory.SaveToBlackboard(MyAstronautActions.BB_BEHAVIOR_CHOICE, new MyBBMemoryString { StringValue = "CockpitBehavior" });
                    memory.SaveToBlackboard(MyAstronautActions.BB_BEHAVIOR_CHOSEN, new MyBBMemoryBool { BoolValue = true });
                }
                // Resumes the updates suspended in OnBotCreatedEvent, after the blackboard has
                // been written.
                if (bot != null)
                    bot.UpdatesSuspended = false;
            }
        }

        /// <summary>
        /// Checks if any player is within the station's safe zone.
        /// </summary>
        private bool IsPlayerInSafeZone(MySafeZone safeZone)
        {
            Vector3D zonePos = safeZone.PositionComp.GetPosition();
            float safeZoneRadiusSq = MyFactionStation.SAFEZONE_SIZE * MyFactionStation.SAFEZONE_SIZE;

            foreach (var player in Sync.Players.GetOnlinePlayers())
            {
                // Only humans (serial id 0) count, so bots inside the zone don't trigger spawning.
                if (player.Id.SerialId != 0)
                    continue;

                MyCharacter character = player.Character;
                if (character == null)
                    continue;

                // Measures from the safe-zone entity's position, while initialization measures
                // from the station's stored position.
                if (Vector3D.DistanceSquared(character.PositionComp.GetPosition(), zonePos) <= safeZoneRadiusSq)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if any player is within despawn distance of the station.
        /// </summary>
        private bool IsAnyPlayerNearStation(MySafeZone safeZone)
        {
            Vector3D zonePos = safeZone.PositionComp.GetPosition();

            foreach (var player in Sync.Players.GetOnlinePlayers())
            {
                if (player.Id.SerialId != 0)
                    continue; // Ignore bots

                MyCharacter character = player.Character;
                if (character == null)
                    continue;

                // For example, a player 999 units away keeps the bots, because 998,001 ≤
                // 1,000,000.
                if (Vector3D.DistanceSquared(character.PositionComp.GetPosition(), zonePos) <= (DESPAWN_DIST * DESPAWN_DIST))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all bots spawned for a station and frees reserved cockpits.
        /// </summary>
        private static void DespawnBotsForStation(StationBotInfo info)
        {
            foreach (int serialNum in info.SpawnedBotIds)
            {
                var playerId = new MyPlayer.PlayerId(Sync.MyId, serialNum);
                if (Sync.Players.TryGetPlayerById(playerId, out MyPlayer botPlayer))
                {
                    if (botPlayer.Character != null)
                    {
                        // A seated bot is removed from its cockpit before the bot itself is
                        // removed.
                        if (botPlayer.Character.Parent is MyCockpit cockpit)
                            cockpit.RemovePilot();
                    }
                }

                MyAIComponent.Static.RemoveBot(playerId, true);
            }
            info.SpawnedBotIds.Clear();

            // Unreserve any cockpits still pending
            foreach (MyCockpit cockpit in info.PendingCockpits)
            {
                // Seats that never received a bot still hold reservations, which are released
                // here.
                MyAiTargetManager.Static?.UnreserveEntity(cockpit.EntityId);
            }
            info.PendingCockpits.Clear();

            // Returns the station to idle, so a later player entry starts a fresh initialization.
            info.NextBotIndex = 0;
            info.BotsSpawned = false;
        }

        /// <summary>
        /// In-place Fisher–Yates shuffle: each position from the end swaps with a random index at
        /// or below it. For example, with 4 items, i = 3 picks j in 0..3.
        /// </summary>
        private static void ShuffleList<T>(List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = MyRandom.Instance.Next(i + 1);
                (list[i], list[j]) = (list[j], list[i]);
            }
        }
    }
}
