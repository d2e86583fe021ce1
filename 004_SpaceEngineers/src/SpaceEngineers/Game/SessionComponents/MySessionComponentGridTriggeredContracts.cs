/*
 * Server-side component that arms some spawn-group encounter grids with proximity triggers; when a
 * player first comes near one, it builds a grid-hauling contract for that player and activates it
 * immediately. When spawn-group grids are created, a random roll against the group's settings may
 * pick its largest grid, store trigger data under that grid's entity id and attach an area trigger
 * to it. The stored data is saved and loaded with the session, and the triggers are attached again
 * in BeforeStart once entities exist. A trigger is dropped after it fires or when its grid closes.
 * The player is told the outcome through a client-only HUD event.
 */
using System;
using System.Collections.Generic;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.Contracts;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Inventory;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Game.World.Generator;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Input;
using VRage.Library.Utils;
using VRage.Network;
using VRage.ObjectBuilder;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.SessionComponents
{
    using ObjectBuilders = VRage.Game.ObjectBuilders;

    [StaticEventOwner]
    [MySessionComponentDescriptor(MyUpdateOrder.NoUpdate, 502, typeof(ObjectBuilders.Components.MyObjectBuilder_GridTriggeredContracts), null, true)]
    public class MySessionComponentGridTriggeredContracts : MySessionComponentBase
    {
        /// <summary>
        /// Stations closer than this to the grid are skipped as delivery targets;
        /// FindNearestFriendlyStation compares it squared.
        /// </summary>
        private const double MIN_STATION_DISTANCE = 10000.0;

        /// <summary>
        /// Set in both Init and LoadData and cleared in UnloadData.
        /// </summary>
        public static MySessionComponentGridTriggeredContracts Static { get; private set; }

        /// <summary>
        /// Data for one armed grid, kept from arming until the trigger fires or the grid closes; it
        /// matches one saved PendingTriggerEntry.
        /// </summary>
        private struct PendingTrigger
        {
            public long GridEntityId;
            public string ContractSubtypeId;
            public float TriggerRadius;
            public long OwnerFactionId;
        }

        /// <summary>
        /// Live trigger components keyed by grid entity id, so AttachTrigger never attaches twice
        /// to one grid. Not saved; rebuilt from m_triggerData.
        /// </summary>
        private readonly Dictionary<long, MyAreaTriggerComponent> m_activeTriggers
            = new Dictionary<long, MyAreaTriggerComponent>();

        private readonly MyMinimalPriceCalculator m_priceCalculator = new MyMinimalPriceCalculator();
        /// <summary>
        /// Saved state. After a load, an entry here has no active trigger until BeforeStart finds
        /// its grid.
        /// </summary>
        private readonly Dictionary<long, PendingTrigger> m_triggerData = new Dictionary<long, PendingTrigger>();

        public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
        {
            base.Init(sessionComponent);
            Static = this;

            var ob = sessionComponent as ObjectBuilders.Components.MyObjectBuilder_GridTriggeredContracts;
            if (ob?.PendingTriggers != null)
            {
                foreach (var entry in ob.PendingTriggers)
                {
                    // The indexer is used, so a grid id repeated in the saved list keeps the last
                    // entry instead of throwing.
                    m_triggerData[entry.GridEntityId] = new PendingTrigger
                    {
                        GridEntityId = entry.GridEntityId,
                        ContractSubtypeId = entry.ContractSubtypeId,
                        TriggerRadius = entry.TriggerRadius,
                        OwnerFactionId = entry.OwnerFactionId
                    };
                }
            }
        }

        public override void LoadData()
        {
            base.LoadData();
            Static = this;
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated += TryRegisterEncounterGrids;
        }

        protected override void UnloadData()
        {
            // Unsubscribed before Static is cleared, so no spawn event reaches a component that is
            // unloading.
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated -= TryRegisterEncounterGrids;
            Static = null;
            base.UnloadData();
        }

        public override void BeforeStart()
        {
            base.BeforeStart();

            // A grid not found here keeps its data entry and is saved again, but it gets no
            // trigger this session.
            foreach (var kvp in m_triggerData)
            {
                var grid = MyEntities.GetEntityById(kvp.Key) as MyCubeGrid;
                if (grid != null)
                    AttachTrigger(grid, kvp.Value);
            }
        }

        /// <summary>
        /// Every data entry is written, including those whose grid was not found at start.
        /// </summary>
        public override MyObjectBuilder_SessionComponent GetObjectBuilder()
        {
            var ob = new ObjectBuilders.Components.MyObjectBuilder_GridTriggeredContracts
            {
                PendingTriggers = new List<ObjectBuilders.Components.MyObjectBuilder_GridTriggeredContracts.PendingTriggerEntry>()
            };

            foreach (var kvp in m_triggerData)
            {
                ob.PendingTriggers.Add(new ObjectBuilders.Components.MyObjectBuilder_GridTriggeredContracts.PendingTriggerEntry
                {
                    GridEntityId = kvp.Key,
                    ContractSubtypeId = kvp.Value.ContractSubtypeId,
                    TriggerRadius = kvp.Value.TriggerRadius,
                    OwnerFactionId = kvp.Value.OwnerFactionId
                });
            }

            return ob;
        }

        public void TryRegisterEncounterGrids(
            List<MyCubeGrid> grids,
            MySpawnGroupDefinition spawnGroup,
            long ownerId)
        {
            // Only the server arms grids, so on clients both dictionaries stay empty.
            if (!Sync.IsServer)
                return;
            if (grids == null || grids.Count == 0 || spawnGroup == null)
                return;
            if (!spawnGroup.HasContractTrigger)
                return;

            var triggerSettings = spawnGroup.ContractTriggerSettings;

            // NextFloat returns a value in [0,1). With a SpawnWeight of 0.25 the group is armed
            // only when the roll is at most 0.25, about one time in four.
            if (MyRandom.Instance.NextFloat() > triggerSettings.SpawnWeight)
                return;

            var grid = FindLargestGrid(grids);
            if (grid == null)
                return;

            // An owner with no faction gives 0, and 0 is then used as the faction in the station
            // relation checks.
            long ownerFactionId = MySession.Static.Factions.TryGetPlayerFaction(ownerId)?.FactionId ?? 0;
            var data = new PendingTrigger
            {
                GridEntityId = grid.EntityId,
                ContractSubtypeId = triggerSettings.ContractSubtypeId,
                TriggerRadius = triggerSettings.TriggerRadius,
                OwnerFactionId = ownerFactionId
            };

            // Re-arming a grid that is already active overwrites its data, and AttachTrigger then
            // returns early. The existing trigger keeps its old radius, but OnPlayerEntered reads
            // the new data.
            m_triggerData[grid.EntityId] = data;
            AttachTrigger(grid, data);
        }

        /// <summary>
        /// Only a strictly larger block count replaces the current pick, so ties keep the earlier
        /// grid. Null entries and grids with zero blocks are never chosen, and the method returns
        /// null if nothing qualifies.
        /// </summary>
        private MyCubeGrid FindLargestGrid(List<MyCubeGrid> grids)
        {
            MyCubeGrid largest = null;
            int maxBlocks = 0;
            foreach (var g in grids)
            {
                if (g == null)
                    continue;
                int blockCount = g.BlocksCount;
                if (blockCount > maxBlocks)
                {
                    maxBlocks = blockCount;
                    largest = g;
                }
            }
            return largest;
        }

        private void AttachTrigger(MyCubeGrid grid, PendingTrigger data)
        {
            if (m_activeTriggers.ContainsKey(grid.EntityId))
                return;

            var trigger = new MyAreaTriggerComponent($"ContractTrigger_{grid.EntityId}");

            // Trigger components sit inside a MyTriggerAggregate, which is created the first time
            // a grid needs one.
            if (!grid.Components.Contains(typeof(MyTriggerAggregate)))
                grid.Components.Add(new MyTriggerAggregate());

            grid.Components.Get<MyTriggerAggregate>().AddComponent(trigger);

            trigger.Radius = data.TriggerRadius;
            // The center is taken once from the grid's position at attach time; nothing here moves
            // it later.
            trigger.Center = grid.PositionComp.GetPosition();

            // Only the id is captured, so each entry looks the grid and its data up again instead
            // of holding on to them.
            long gridId = grid.EntityId;
            trigger.PlayerEntered = (identityId) =>
            {
                OnPlayerEntered(gridId, identityId);
            };

            m_activeTriggers[grid.EntityId] = trigger;
            // Unhooked again in OnGridClose.
            grid.OnClose += OnGridClose;
        }

        /// <summary>
        /// Drops both the data and the trigger, so a closed grid is not saved as pending.
        /// </summary>
        private void OnGridClose(MyEntity entity)
        {
            long entityId = entity.EntityId;
            RemoveTrigger(entityId);
            entity.OnClose -= OnGridClose;
        }

        /// <summary>
        /// Clearing the callback stops later entries from reaching this class. The component itself
        /// stays on the grid's aggregate.
        /// </summary>
        private void RemoveTrigger(long gridEntityId)
        {
            m_triggerData.Remove(gridEntityId);
            if (m_activeTriggers.TryGetValue(gridEntityId, out var trigger))
            {
                m_activeTriggers.Remove(gridEntityId);
                trigger.PlayerEntered = null;
            }
        }

        /// <summary>
        /// The trigger fires at most once. RemoveTrigger runs whether or not a contract is made,
        /// including when the player is at the contract limit or no station qualifies.
        /// </summary>
        private void OnPlayerEntered(long gridEntityId, long identityId)
        {
            if (!m_triggerData.TryGetValue(gridEntityId, out var data))
                return;

            var grid = MyEntities.GetEntityById(gridEntityId) as MyCubeGrid;
            if (grid == null)
                return;

            CreateAndActivateContract(grid, data, identityId);
            RemoveTrigger(gridEntityId);
        }

        private void CreateAndActivateContract(MyCubeGrid grid, PendingTrigger data, long identityId)
        {
            // Only grid-hauling types that use an external grid are accepted; any other subtype
            // does nothing.
            var contractType = MyDefinitionManager.Static.GetContractType(data.ContractSubtypeId)
                as MyContractTypeGridHaulingDefinition;
            if (contractType == null)
                return;

            if (!contractType.UseExternalGrid)
                return;

            var contractSystem = MySession.Static.GetComponent<MySessionComponentContractSystem>();
            if (contractSystem == null)
                return;

            MyIdentity identity = MySession.Static.Players.TryGetIdentity(identityId);
            // An unknown identity skips the limit check.
            if (identity != null && identity.ActiveContracts.Count >= contractSystem.GetContractLimitPerPlayer())
            {
                ShowMaxContractsNotification(identityId);
                return;
            }

            var position = grid.PositionComp.GetPosition();
            var station = FindNearestFriendlyStation(position, data.OwnerFactionId);
            if (station == null)
                return;

            // True distance, not squared, because the reward and the duration are both scaled by
            // it.
            double distance = (station.Position - position).Length();
            float multiplier = contractType.RiskSettings.RewardMultiplier;
            long reward = MyContractTypeBaseStrategy.GetHaulingMoneyReward(
                contractType.MinimumMoney, distance,
                MyContractTypeBaseStrategy.GetUraniumPrice(m_priceCalculator));
            // Scale, round down to whole thousands, then floor at MinimumMoney. Example: 123,456 ×
            // 1.5 = 185,184, which becomes 185,000; with a MinimumMoney of 200,000 the result is
            // 200,000.
            reward = (long)(reward * multiplier);
            reward = (reward / 1000) * 1000;
            reward = Math.Max(reward, contractType.MinimumMoney);

            var duration = MyContractTypeGridHaulingStrategy.GetDuration(contractType, distance);

            // Created already Active with no deposit or fail price and no start station or block;
            // its start is the encounter grid itself.
            var obContract = new ObjectBuilders.Components.Contracts.MyObjectBuilder_ContractGridHauling
            {
                Id = MyEntityIdentifier.AllocateId(MyEntityIdentifier.ID_OBJECT_TYPE.CONTRACT, MyEntityIdentifier.ID_ALLOCATION_METHOD.RANDOM),
                IsPlayerMade = false,
                State = ObjectBuilders.Components.Contracts.MyContractStateEnum.Active,
                RewardMoney = reward,
                RewardReputation = contractType.MinimumReputation,
                StartingDeposit = 0,
                FailReputationPrice = 0,
                StartFaction = data.OwnerFactionId,
                StartStation = 0,
                StartBlock = 0,
                Creation = MyTimeSpan.FromMilliseconds(MySandboxGame.TotalGamePlayTimeInMilliseconds).Ticks,
                TicksToDiscard = MyContractTypeBaseStrategy.TICKS_TO_LIVE,
                RemainingTimeInS = duration.Seconds,
                DeliverDistance = distance,
                GridPosition = position,
                GridId = grid.EntityId,
                Spawned = true,
                IsTriggeredContract = true,
                OriginalGridIntegrity = grid.CalculateTotalIntegrity(),
                ContractTypeDefinitionId = contractType.Id
            };

            // The chosen station came from some faction's Stations list, so this finds its owner
            // and breaks out of both loops. If nothing matches, the id stays 0.
            long owningFactionId = 0;
            foreach (var faction in MySession.Static.Factions.Factions.Values)
            {
                foreach (var st in faction.Stations)
                {
                    if (st.Id == station.Id)
                    {
                        owningFactionId = faction.FactionId;
                        break;
                    }
                }
                if (owningFactionId != 0)
                    break;
            }

            var obCondition = new ObjectBuilders.Components.Contracts.MyObjectBuilder_ContractConditionDeliverGrid
            {
                Id = MyEntityIdentifier.AllocateId(MyEntityIdentifier.ID_OBJECT_TYPE.CONTRACT_CONDITION, MyEntityIdentifier.ID_ALLOCATION_METHOD.RANDOM),
                ContractId = obContract.Id,
                FactionEndId = owningFactionId,
                StationEndId = station.Id,
                BlockEndId = 0,
                SubId = 0,
                IsFinished = false
            };

            // Owners starts empty; the contract system is given the player separately in
            // AddAndActivateTriggeredContract.
            obContract.ContractCondition = obCondition;
            obContract.Owners = new MySerializableList<long>();

            var contract = new MyContractGridHauling();
            ((MyContract)contract).Init(obContract);
            // Links the contract to the existing encounter grid rather than a spawned one.
            contract.SetExternalGrid(grid.EntityId);

            // The player is notified only if the contract system accepted the contract.
            bool added = contractSystem.AddAndActivateTriggeredContract((MyContract)contract, identityId);
            if (added)
            {
                ShowContractAcceptedNotification(identityId);
            }
        }

        /// <summary>
        /// Searches stations of every faction that is not Enemies with the owner faction, skipping
        /// orbital stations. Distances are compared squared, so nearestDist holds a squared value.
        /// Example: stations 8,000 and 15,000 units away; 8,000² is below 10,000², so that one is
        /// skipped and the 15,000 station is returned. Returns null when none qualify.
        /// </summary>
        private IMyFactionStation FindNearestFriendlyStation(Vector3D position, long ownerFactionId)
        {
            IMyFactionStation nearest = null;
            double nearestDist = double.MaxValue;
            double minDistSq = MIN_STATION_DISTANCE * MIN_STATION_DISTANCE;

            var factions = MySession.Static.Factions;
            foreach (var faction in factions.Factions.Values)
            {
                if (factions.GetRelationBetweenFactions(ownerFactionId, faction.FactionId).Item1 ==
                    MyRelationsBetweenFactions.Enemies)
                    continue;

                foreach (var station in faction.Stations)
                {
                    if (station.Type == MyStationTypeEnum.OrbitalStation)
                        continue;

                    double distSq = Vector3D.DistanceSquared(position, station.Position);
                    if (distSq < minDistSq)
                        continue;
                    if (distSq >= nearestDist)
                        continue;

                    nearestDist = distSq;
                    nearest = station;
                }
            }

            return nearest;
        }

        private static void ShowContractAcceptedNotification(long identityId)
        {
            ulong steamId = MySession.Static.Players.TryGetSteamId(identityId);
            // An identity with no Steam id (0) gets no notification.
            if (steamId == 0)
                return;

            // Runs SendContractAcceptedNotification on that one client only.
            MyMultiplayer.RaiseStaticEvent(
                s => (Action)SendContractAcceptedNotification,
                new EndpointId(steamId));
        }

        [Reliable]
        [Client]
        private static void SendContractAcceptedNotification()
        {
            string contractTip;
            // The tip shows the controller binding if a gamepad was used last, otherwise the
            // keyboard key in brackets, and it is put into the localized text.
            if (MyInput.Static.IsJoystickConnected() && MyInput.Static.IsJoystickLastUsed)
                contractTip = MyControllerHelper.GetCodeForControl(
                    MyControllerHelper.AX_TOOLS, MyControlsSpace.ACTIVE_CONTRACT_SCREEN);
            else
                contractTip = "[" + MyInput.Static.GetGameControl(MyControlsSpace.ACTIVE_CONTRACT_SCREEN)
                    .GetControlButtonName(MyGuiInputDeviceEnum.Keyboard) + "]";

            // Shown for 5000 ms, centered on screen.
            var notification = new MyHudNotification(
                MyCommonTexts.Contract_Triggered_Accepted,
                5000, "Blue", MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
                0, MyNotificationLevel.Control);
            notification.SetTextFormatArguments(contractTip);
            MyHud.Notifications.Add(notification);
        }

        private static void ShowMaxContractsNotification(long identityId)
        {
            ulong steamId = MySession.Static.Players.TryGetSteamId(identityId);
            if (steamId == 0)
                return;

            MyMultiplayer.RaiseStaticEvent(
                s => (Action)SendMaxContractsNotification,
                new EndpointId(steamId));
        }

        [Reliable]
        [Client]
        private static void SendMaxContractsNotification()
        {
            // Same style as the accepted notice, with no format arguments.
            var notification = new MyHudNotification(
                MyCommonTexts.Contract_Triggered_MaxContractsReached,
                5000, "Blue", MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
                0, MyNotificationLevel.Control);
            MyHud.Notifications.Add(notification);
        }
    }
}
