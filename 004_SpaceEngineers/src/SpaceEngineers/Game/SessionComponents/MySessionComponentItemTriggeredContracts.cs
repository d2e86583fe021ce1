/*
 * Turns special package items hidden in freshly spawned encounter grids into delivery contracts
 * for whoever picks them up. When a spawn group creates grids on the server, a weighted definition
 * entry may place one tagged package in a random cargo container. The package is recorded in a
 * table keyed by its unique id; that table is saved and reloaded with the session and pruned when
 * the holding grid closes. Every online player's character inventory is watched, and the first
 * pickup of a recorded package removes it from the table and builds a deliver contract toward a
 * station. A network event then shows a HUD notice on that player's client.
 */
using System;
using System.Collections.Generic;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Session;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Components;
using VRage.Game.ObjectBuilders.Components.Contracts;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Input;
using VRage.Library.Utils;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.ObjectBuilders.Private;
using VRage.Utils;
using VRageMath;
using Sandbox;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.Contracts;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Game.World.Generator;
using SpaceEngineers.Game.Definitions;

namespace SpaceEngineers.Game.SessionComponents
{
    /// <summary>
    /// Marks the class as owner of the static network events raised by the notification helpers;
    /// the descriptor ties its saved state to MyObjectBuilder_ItemTriggeredContracts and requests
    /// no per-frame update.
    /// </summary>
    [StaticEventOwner]
    [MySessionComponentDescriptor(MyUpdateOrder.NoUpdate, priority: 503, typeof(MyObjectBuilder_ItemTriggeredContracts))]
    public class MySessionComponentItemTriggeredContracts : MySessionComponentBase
    {
        /// <summary>
        /// Set by both Init and LoadData and cleared in UnloadData, so it is null outside a loaded
        /// session.
        /// </summary>
        public static MySessionComponentItemTriggeredContracts Static { get; private set; }

        /// <summary>
        /// Packages still waiting to be picked up, keyed by the package's UniqueId; an entry leaves
        /// on its first pickup or when its grid closes.
        /// </summary>
        private readonly Dictionary<Guid, SpawnedItemData> m_spawnedItems = new Dictionary<Guid, SpawnedItemData>();
        /// <summary>
        /// Identity ids whose CharacterChanged event is subscribed; it stops the same identity from
        /// being hooked twice and limits unhooking to identities actually hooked.
        /// </summary>
        private readonly HashSet<long> m_hookedIdentities = new HashSet<long>();
        /// <summary>
        /// Stations closer than this to the character are never chosen; FindTargetStation compares
        /// squared distances against its square, 100,000,000.
        /// </summary>
        private const double MIN_STATION_DISTANCE = 10000.0;
        /// <summary>
        /// Supplies the uranium price that feeds the hauling reward formula in TryCreateContract.
        /// </summary>
        private readonly MyMinimalPriceCalculator m_priceCalculator = new MyMinimalPriceCalculator();

        /// <summary>
        /// Scratch lists reused across calls; each one is cleared before it is filled.
        /// </summary>
        private readonly List<CargoCandidate> m_tmpCargoCandidates = new List<CargoCandidate>();
        private readonly List<IMyFactionStation> m_tmpStationCandidates = new List<IMyFactionStation>();
        private readonly List<Guid> m_tmpGuidsToRemove = new List<Guid>();

        /// <summary>
        /// Null when the session definition is of another type; readers check for that, and
        /// PickWeightedEntry is only reached after the check in OnEncounterSpawned.
        /// </summary>
        private MySessionComponentItemTriggeredContractsDefinition m_definition;

        /// <summary>
        /// One cargo container that could receive the package, paired with its grid so that grid
        /// can be tracked for despawn.
        /// </summary>
        private struct CargoCandidate
        {
            public MyInventoryBase Inventory;
            public MyCubeGrid Grid;
        }

        /// <summary>
        /// Saved per package: the grid holding it, the item and contract subtypes, and the faction
        /// of the spawn owner, which later decides how the target station is chosen.
        /// </summary>
        private struct SpawnedItemData
        {
            public long GridEntityId;
            public string ContractSubtypeId;
            public string ItemSubtypeId;
            public long OwnerFactionId;
        }

        public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
        {
            base.Init(sessionComponent);
            Static = this;

            // Restores the saved table; entries with an empty id are skipped, and when an id
            // repeats the later entry overwrites the earlier one.
            if (sessionComponent is MyObjectBuilder_ItemTriggeredContracts ob && ob.SpawnedItems != null)
            {
                foreach (var entry in ob.SpawnedItems)
                {
                    if (entry.PackageUniqueId == Guid.Empty)
                        continue;

                    m_spawnedItems[entry.PackageUniqueId] = new SpawnedItemData
                    {
                        GridEntityId = entry.GridEntityId,
                        ContractSubtypeId = entry.ContractSubtypeId,
                        ItemSubtypeId = entry.ItemSubtypeId,
                        OwnerFactionId = entry.OwnerFactionId
                    };
                }
            }
        }

        public override void LoadData()
        {
            base.LoadData();
            Static = this;

            // Both subscriptions are removed again in UnloadData, together with every per-player
            // and per-inventory hook.
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated += OnEncounterSpawned;
            MySession.Static.Players.PlayersChanged += OnPlayersChanged;
        }

        protected override void UnloadData()
        {
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated -= OnEncounterSpawned;
            MySession.Static.Players.PlayersChanged -= OnPlayersChanged;
            UnhookAllPlayers();

            Static = null;
            base.UnloadData();
        }

        public override void InitFromDefinition(MySessionComponentDefinition definition)
        {
            base.InitFromDefinition(definition);
            m_definition = definition as MySessionComponentItemTriggeredContractsDefinition;
        }

        public override void BeforeStart()
        {
            base.BeforeStart();

            // Saved entries hold only grid ids, so the close handler must be reattached after
            // load, and entries whose grid no longer exists are dropped.
            if (m_spawnedItems.Count > 0)
            {
                var seenGridIds = new HashSet<long>();
                m_tmpGuidsToRemove.Clear();

                foreach (var kvp in m_spawnedItems)
                {
                    long gridId = kvp.Value.GridEntityId;
                    // Several packages can share one grid; seenGridIds makes each grid subscribe
                    // once and be scanned for removal once.
                    if (seenGridIds.Add(gridId))
                    {
                        var entity = MyEntities.GetEntityById(gridId);
                        if (entity != null)
                        {
                            entity.OnClose += OnGridClose;
                        }
                        else
                        {
                            foreach (var kvp2 in m_spawnedItems)
                            {
                                if (kvp2.Value.GridEntityId == gridId)
                                    m_tmpGuidsToRemove.Add(kvp2.Key);
                            }
                        }
                    }
                }

                // Removal is deferred to here because the dictionary cannot change while it is
                // being enumerated.
                foreach (var guid in m_tmpGuidsToRemove)
                    m_spawnedItems.Remove(guid);
            }

            // Hooks players already online at start; HookPlayer ignores identities hooked before,
            // so a later added event for the same player does nothing extra.
            foreach (var player in MySession.Static.Players.GetOnlinePlayers())
            {
                HookPlayer(player);
            }
        }

        public override MyObjectBuilder_SessionComponent GetObjectBuilder()
        {
            // The list is always created, so an empty table is saved as an empty list rather than
            // null.
            var ob = new MyObjectBuilder_ItemTriggeredContracts
            {
                SpawnedItems = new List<MyObjectBuilder_ItemTriggeredContracts.SpawnedItemEntry>()
            };

            foreach (var kvp in m_spawnedItems)
            {
                ob.SpawnedItems.Add(new MyObjectBuilder_ItemTriggeredContracts.SpawnedItemEntry
                {
                    PackageUniqueId = kvp.Key,
                    GridEntityId = kvp.Value.GridEntityId,
                    ContractSubtypeId = kvp.Value.ContractSubtypeId,
                    ItemSubtypeId = kvp.Value.ItemSubtypeId,
                    OwnerFactionId = kvp.Value.OwnerFactionId,
                });
            }

            return ob;
        }


        #region Player hooks

        private void OnPlayersChanged(bool added, MyPlayer.PlayerId playerId)
        {
            // A player id that no longer resolves is ignored for both joins and leaves.
            var player = MySession.Static.Players.GetPlayerById(playerId);
            if (player == null)
                return;

            if (added)
                HookPlayer(player);
            else
                UnhookPlayer(player);
        }

        private void HookPlayer(MyPlayer player)
        {
            var identity = player.Identity;
            if (identity == null)
                return;

            // Add returns false for an identity already hooked, so its events are never subscribed
            // twice.
            if (!m_hookedIdentities.Add(identity.IdentityId))
                return;

            identity.CharacterChanged += OnIdentityCharacterChanged;

            // Hooks the current body now; bodies that appear later are handled through
            // OnIdentityCharacterChanged.
            if (identity.Character != null)
                HookCharacterInventory(identity.Character);
        }

        private void UnhookPlayer(MyPlayer player)
        {
            var identity = player.Identity;
            if (identity == null)
                return;

            // Only identities recorded as hooked are unsubscribed, mirroring the guard in
            // HookPlayer.
            if (!m_hookedIdentities.Remove(identity.IdentityId))
                return;

            identity.CharacterChanged -= OnIdentityCharacterChanged;

            if (identity.Character != null)
                UnhookCharacterInventory(identity.Character);
        }

        private void UnhookAllPlayers()
        {
            // Works from stored identity ids rather than players, so identities whose player has
            // left are still detached at unload; ids that no longer resolve are simply forgotten
            // when the set is cleared.
            foreach (var identityId in m_hookedIdentities)
            {
                var identity = MySession.Static.Players.TryGetIdentity(identityId);
                if (identity != null)
                {
                    identity.CharacterChanged -= OnIdentityCharacterChanged;
                    if (identity.Character != null)
                        UnhookCharacterInventory(identity.Character);
                }
            }

            m_hookedIdentities.Clear();
        }

        /// <summary>
        /// Moves the inventory subscription from the old body to the new one; either may be null,
        /// which both helpers ignore.
        /// </summary>
        private void OnIdentityCharacterChanged(MyCharacter oldCharacter, MyCharacter newCharacter)
        {
            UnhookCharacterInventory(oldCharacter);
            HookCharacterInventory(newCharacter);
        }

        private void HookCharacterInventory(MyCharacter character)
        {
            if (character == null)
                return;

            var inv = character.GetInventory();
            if (inv == null)
                return;

            inv.InventoryContentChanged += OnInventoryContentChanged;
        }

        private void UnhookCharacterInventory(MyCharacter character)
        {
            if (character == null)
                return;

            var inv = character.GetInventory();
            if (inv == null)
                return;

            inv.InventoryContentChanged -= OnInventoryContentChanged;
        }

        #endregion

        #region Pickup tracking

        private void OnInventoryContentChanged(MyInventoryBase inventory, MyPhysicalInventoryItem item, MyFixedPoint amount)
        {
            // Non-positive amounts are removals or no-ops; only additions count as a pickup.
            if (amount <= 0)
                return;

            var package = item.Content as MyObjectBuilder_Package;
            if (package == null)
                return;

            // Only packages carrying an id and no contract are candidates, which matches how
            // OnEncounterSpawned builds them.
            if (package.UniqueId == Guid.Empty || package.ContractId != 0)
                return;

            if (!m_spawnedItems.TryGetValue(package.UniqueId, out var spawnedData))
                return;

            // Remove immediately: this is a one-time pickup per spawn.
            m_spawnedItems.Remove(package.UniqueId);

            // The entry is already gone here, so a package that lands in an inventory not owned by
            // a character, such as another container, stops being tracked and will not trigger a
            // contract later.
            if (!(inventory is MyInventory myInventory) || !(myInventory.Owner is MyCharacter character))
                return;

            // Passes the subtype of the item actually picked up; it selects the definition entry
            // inside TryCreateContract.
            TryCreateContract(character, spawnedData, package.SubtypeId.String);
        }

        #endregion

        #region Encounter despawn

        private void OnEncounterSpawned(List<MyCubeGrid> grids, MySpawnGroupDefinition spawnGroup, long ownerId)
        {
            // Packages are placed and tracked only on the server.
            if (!Sync.IsServer)
                return;

            if (grids == null || grids.Count == 0 || spawnGroup == null)
                return;

            if (m_definition?.ContractEntries == null || m_definition.ContractEntries.Count == 0)
                return;

            // Spawn gate: with SpawnChance 0.25, a roll of 0.3 skips the spawn and a roll of 0.2
            // continues.
            if (MyRandom.Instance.NextFloat() > m_definition.SpawnChance)
                return;

            // Pick one entry by weight
            var entry = PickWeightedEntry();
            if (entry == null)
                return;

            // Select a valid target grid and cargo container up-front
            m_tmpCargoCandidates.Clear();

            // Gathers every cargo container with an inventory across all spawned grids, so the
            // package lands in a uniformly random container rather than on a uniformly random
            // grid.
            foreach (var grid in grids)
            {
                if (grid == null)
                    continue;

                var blocks = grid.GetFatBlocks();
                foreach (var blk in blocks)
                {
                    if (blk is MyCargoContainer container && container.InventoryCount > 0)
                        m_tmpCargoCandidates.Add(new CargoCandidate
                        {
                            Inventory = container.GetInventoryBase(),
                            Grid = grid
                        });
                }
            }

            if (m_tmpCargoCandidates.Count == 0)
                return;

            var candidate = m_tmpCargoCandidates[MyRandom.Instance.Next(m_tmpCargoCandidates.Count)];
            var inv = candidate.Inventory;
            var targetGrid = candidate.Grid;

            // ContractId 0 and a fresh UniqueId are exactly what OnInventoryContentChanged later
            // checks to recognise this package.
            var packageOb = MyObjectBuilderSerializerKeen.CreateNewObject<MyObjectBuilder_Package>(entry.ItemSubtypeId);
            packageOb.ContractId = 0;
            packageOb.ContractConditionId = 0;
            packageOb.UniqueId = Guid.NewGuid();
            inv.AddItems(1, packageOb);

            // A spawn owner without a faction yields 0, which later makes FindTargetStation pick a
            // random station instead of the nearest one.
            long factionId = MySession.Static.Factions.TryGetPlayerFaction(ownerId)?.FactionId ?? 0L;

            // Track the guaranteed grid for despawn detection
            m_spawnedItems[packageOb.UniqueId] = new SpawnedItemData
            {
                GridEntityId = targetGrid.EntityId,
                ContractSubtypeId = entry.ContractSubtypeId,
                ItemSubtypeId = entry.ItemSubtypeId,
                OwnerFactionId = factionId
            };

            // Each spawn subscribes the grid's close event so its entries are dropped once the
            // grid closes.
            targetGrid.OnClose += OnGridClose;
        }

        #endregion

        #region Contract creation

        /// <summary>
        /// Builds and activates a deliver contract for the player who picked up the package. Each
        /// guard returns silently, except a full contract list, which sends the player a notice
        /// instead.
        /// </summary>
        private void TryCreateContract(MyCharacter character, SpawnedItemData spawnedData, string itemSubtypeId)
        {
            if (m_definition?.ContractEntries == null)
                return;

            MyObjectBuilder_SessionComponentItemTriggeredContractsDefinition.ContractEntryData entry = null;
            // The first definition entry whose item subtype matches wins, and its contract subtype
            // decides the contract type used below.
            foreach (var candidate in m_definition.ContractEntries)
            {
                if (candidate.ItemSubtypeId == itemSubtypeId)
                {
                    entry = candidate;
                    break;
                }
            }

            if (entry == null)
                return;

            // Look up player and active contract limit
            long playerId = character.GetPlayerIdentityId();
            // An identity id of 0 means the character has no player behind it, so no contract can
            // be assigned.
            if (playerId == 0)
                return;

            var contractSystem = MySession.Static.GetComponent<MySessionComponentContractSystem>();
            if (contractSystem == null)
                return;

            MyIdentity identity = MySession.Static.Players.TryGetIdentity(playerId);
            if (identity == null)
                return;

            // Compares the player's active contracts against the global per-player limit before
            // any station search or id allocation happens.
            if (identity.ActiveContracts.Count >= contractSystem.GetContractLimitPerPlayer())
            {
                ShowMaxContractsNotification(playerId);
                return;
            }

            // Find target station
            Vector3D characterPosition = character.PositionComp.GetPosition();
            // Uses the spawn faction saved with the package, not the player's faction, to choose
            // between the nearest station and a random one.
            var station = FindTargetStation(characterPosition, spawnedData.OwnerFactionId, out long stationFactionId);
            if (station == null)
                return;

            double distance = (station.Position - characterPosition).Length();

            // Calculate reward and duration
            var deliverDef = MyDefinitionManager.Static.GetContractType(entry.ContractSubtypeId) as MyContractTypeDeliverDefinition;
            if (deliverDef == null)
                return;

            float rewardMultiplier = deliverDef.RiskSettings.RewardMultiplier;
            // Reward is the hauling reward times the risk multiplier, truncated, rounded down to a
            // whole thousand, then raised to MinimumMoney. For example 20,500.0 × 1.5 = 30,750,
            // which becomes 30,000; with MinimumMoney 50,000 the result is 50,000.
            long reward = Math.Max(
                (long)(MyContractTypeBaseStrategy.GetHaulingMoneyReward(
                    deliverDef.MinimumMoney, distance,
                    MyContractTypeBaseStrategy.GetUraniumPrice(m_priceCalculator)) * rewardMultiplier) / 1000L * 1000L,
                deliverDef.MinimumMoney);

            var duration = GetDuration(deliverDef, distance);

            // The contract starts Inactive with no start station, start block or deposit;
            // UseExternalItem with the picked-up subtype ties delivery to that item type, and
            // StartFaction comes from the saved spawn data.
            var contractOb = new MyObjectBuilder_ContractDeliver
            {
                Id = MyEntityIdentifier.AllocateId(MyEntityIdentifier.ID_OBJECT_TYPE.CONTRACT),
                IsPlayerMade = false,
                State = MyContractStateEnum.Inactive,
                RewardMoney = reward,
                RewardReputation = deliverDef.MinimumReputation,
                StartingDeposit = 0,
                FailReputationPrice = 0,
                StartFaction = spawnedData.OwnerFactionId,
                StartStation = 0,
                StartBlock = 0,
                Creation = MyTimeSpan.FromMilliseconds(MySandboxGame.TotalGamePlayTimeInMilliseconds).Ticks,
                TicksToDiscard = MyContractTypeBaseStrategy.TICKS_TO_LIVE,
                RemainingTimeInS = (double)duration.Seconds,
                DeliverDistance = distance,
                UseExternalItem = true,
                ExternalItemSubtypeId = itemSubtypeId,
                ContractTypeDefinitionId = deliverDef.Id
            };

            // The condition points back to the contract by id and names the chosen station and its
            // faction as the delivery end.
            contractOb.ContractCondition = new MyObjectBuilder_ContractConditionDeliverPackage
            {
                Id = MyEntityIdentifier.AllocateId(MyEntityIdentifier.ID_OBJECT_TYPE.CONTRACT_CONDITION),
                ContractId = contractOb.Id,
                FactionEndId = stationFactionId,
                StationEndId = station.Id,
                BlockEndId = 0,
                SubId = 0,
                IsFinished = false
            };

            var contract = new MyContractDeliver();
            contract.Init(contractOb);
            // The accepted notice is sent only when the contract system reports success.
            if (contractSystem.AddAndActivateTriggeredContract(contract, playerId))
                ShowContractAcceptedNotification(playerId);
        }

        /// <summary>
        /// Chooses an entry with chance proportional to its weight. With weights 1 and 3 the total
        /// is 4; a roll of 0.5 × 4 = 2.0 is not below the first running sum 1 but is below 4, so
        /// the second entry is returned. A zero or negative total returns null.
        /// </summary>
        private MyObjectBuilder_SessionComponentItemTriggeredContractsDefinition.ContractEntryData PickWeightedEntry()
        {
            var entries = m_definition.ContractEntries;
            float totalWeight = 0f;
            foreach (var entry in entries)
                totalWeight += entry.Weight;

            if (totalWeight <= 0f)
                return null;

            float roll = MyRandom.Instance.NextFloat() * totalWeight;
            float cumulative = 0f;

            foreach (var entry in entries)
            {
                cumulative += entry.Weight;
                if (roll < cumulative)
                    return entry;
            }

            // Reached only when no running sum exceeds the roll, for instance through float
            // rounding; the last entry is then returned.
            return entries[entries.Count - 1];
        }

        #endregion

        #region Grid close cleanup

        /// <summary>
        /// Removal runs as a second pass because the dictionary is being enumerated in the first;
        /// afterwards the handler detaches itself from the closing grid.
        /// </summary>
        private void OnGridClose(MyEntity entity)
        {
            m_tmpGuidsToRemove.Clear();
            foreach (var kvp in m_spawnedItems)
            {
                if (kvp.Value.GridEntityId == entity.EntityId)
                    m_tmpGuidsToRemove.Add(kvp.Key);
            }

            foreach (var guid in m_tmpGuidsToRemove)
                m_spawnedItems.Remove(guid);

            entity.OnClose -= OnGridClose;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Per-meter timing applies below one jump; beyond that whole jumps are counted and one
        /// extra is added. At 5,000,000 m, jumps is 2, so the time is DurationMultiplier ×
        /// (Duration_BaseTime + Duration_TimePerJumpDist × 3, truncated to whole units); at
        /// 1,500,000 m jumps is 0 and Duration_TimePerMeter × 1,500,000 is used.
        /// </summary>
        private static MyTimeSpan GetDuration(MyContractTypeDeliverDefinition def, double distanceInM)
        {
            const double METERS_PER_JUMP = 2000000.0;
            int jumps = (int)(distanceInM / METERS_PER_JUMP);
            double totalDurationSeconds;
            if (jumps > 0)
                totalDurationSeconds = def.DurationMultiplier * (def.Duration_BaseTime + (long)(def.Duration_TimePerJumpDist * (jumps + 1)));
            else
                totalDurationSeconds = def.DurationMultiplier * (def.Duration_BaseTime + (long)(def.Duration_TimePerMeter * distanceInM));

            return MyTimeSpan.FromSeconds(totalDurationSeconds);
        }

        /// <summary>
        /// Returns null with stationFactionId 0 when no station qualifies. Outposts and stations
        /// closer than MIN_STATION_DISTANCE are skipped in both branches.
        /// </summary>
        private IMyFactionStation FindTargetStation(Vector3D position, long ownerFactionId, out long stationFactionId)
        {
            stationFactionId = 0L;
            const double minDistanceSq = MIN_STATION_DISTANCE * MIN_STATION_DISTANCE;
            bool allowEnemies = m_definition != null && m_definition.AllowEnemyFactions;
            var factions = MySession.Static.Factions;

            // Entity without an owning faction.
            // Pick a random valid station anywhere in the world.
            if (ownerFactionId == 0L)
            {
                m_tmpStationCandidates.Clear();
                foreach (var faction in factions.Factions.Values)
                {
                    foreach (var station in faction.Stations)
                    {
                        if (station.Type == MyStationTypeEnum.Outpost)
                            continue;

                        if (Vector3D.DistanceSquared(position, station.Position) < minDistanceSq)
                            continue;

                        m_tmpStationCandidates.Add(station);
                    }
                }

                if (m_tmpStationCandidates.Count == 0)
                    return null;

                // The random pick keeps no record of its faction, so FindFactionForStation
                // searches for it again.
                var randomStation = m_tmpStationCandidates[MyRandom.Instance.Next(m_tmpStationCandidates.Count)];
                stationFactionId = FindFactionForStation(randomStation.Id);
                return randomStation;
            }

            // Player or player-faction owned entity.
            // Nearest valid station; skip enemies unless the def allows them.
            IMyFactionStation nearest = null;
            double bestDistanceSq = double.MaxValue;
            long nearestFactionId = 0L;

            foreach (var faction in factions.Factions.Values)
            {
                // Whole factions are skipped when the relation with the owner faction is Enemies,
                // unless the definition's AllowEnemyFactions is set.
                if (!allowEnemies)
                {
                    var relation = factions.GetRelationBetweenFactions(ownerFactionId, faction.FactionId);
                    if (relation.Item1 == MyRelationsBetweenFactions.Enemies)
                        continue;
                }

                foreach (var station in faction.Stations)
                {
                    if (station.Type == MyStationTypeEnum.Outpost)
                        continue;

                    double distSq = Vector3D.DistanceSquared(position, station.Position);
                    if (distSq < minDistanceSq)
                        continue;

                    // Strictly-less comparison means that among equally distant stations the first
                    // one found is kept.
                    if (distSq < bestDistanceSq)
                    {
                        bestDistanceSq = distSq;
                        nearest = station;
                        nearestFactionId = faction.FactionId;
                    }
                }
            }

            stationFactionId = nearestFactionId;
            return nearest;
        }

        /// <summary>
        /// Returns the first faction whose stations include the id, or 0 when none does.
        /// </summary>
        private static long FindFactionForStation(long stationId)
        {
            foreach (var faction in MySession.Static.Factions.Factions.Values)
            {
                foreach (var station in faction.Stations)
                {
                    if (station.Id == stationId)
                        return faction.FactionId;
                }
            }
            return 0L;
        }

        /// <summary>
        /// Sends the accepted notice to the single client whose Steam id belongs to the identity; a
        /// Steam id of zero is treated as no client to reach.
        /// </summary>
        private static void ShowContractAcceptedNotification(long identityId)
        {
            var steamId = MySession.Static.Players.TryGetSteamId(identityId);
            if (steamId == 0UL)
                return;
            Func<IMyEventOwner, Action> serverAction = (IMyEventOwner s) =>
            {
                return new Action(SendContractAcceptedNotification);
            };
            MyMultiplayer.RaiseStaticEvent(serverAction, new EndpointId(steamId));
        }

        /// <summary>
        /// Runs on the receiving client and shows the key that opens the active contract screen in
        /// the notice text.
        /// </summary>
        [Reliable]
        [Client]
        private static void SendContractAcceptedNotification()
        {
            string keyName;
            // Keyboard binding in brackets is used unless a joystick is both connected and the
            // last device used, in which case the controller code is shown instead.
            if (!MyInput.Static.IsJoystickConnected() || !MyInput.Static.IsJoystickLastUsed)
            {
                keyName = "[" + MyInput.Static.GetGameControl(MyControlsSpace.ACTIVE_CONTRACT_SCREEN).GetControlButtonName(MyGuiInputDeviceEnum.Keyboard) + "]";
            }
            else
            {
                keyName = MyControllerHelper.GetCodeForControl(MyControllerHelper.AX_TOOLS, MyControlsSpace.ACTIVE_CONTRACT_SCREEN);
            }
            
            MyHudNotification notification = new MyHudNotification(MyCommonTexts.Contract_Triggered_Accepted, 5000, "Blue", MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
                0, MyNotificationLevel.Control);
            notification.SetTextFormatArguments(keyName);
            MyHud.Notifications.Add(notification);
        }

        /// <summary>
        /// Same delivery path as the accepted notice, used when the player already holds the
        /// maximum number of contracts.
        /// </summary>
        private static void ShowMaxContractsNotification(long identityId)
        {
            var steamId = MySession.Static.Players.TryGetSteamId(identityId);
            if (steamId == 0UL)
                return;
            Func<IMyEventOwner, Action> serverAction = (IMyEventOwner s) =>
            {
                return new Action(SendMaxContractsNotification);
            };
            MyMultiplayer.RaiseStaticEvent(serverAction, new EndpointId(steamId));
        }

        [Reliable]
        [Client]
        private static void SendMaxContractsNotification()
        {
            MyHudNotification notification = new MyHudNotification(MyCommonTexts.Contract_Triggered_MaxContractsReached, 5000, "Blue", MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
                0, MyNotificationLevel.Control);
            MyHud.Notifications.Add(notification);
        }

        #endregion
    }
}
