/*
 * Provides a repair service at a faction station through three request/reply exchanges: listing
 * grids in the station's safe zone, quoting a repair and performing it. Each client-side Request
 * method stores its callback and raises a server event. The server handler computes the result
 * from server state and replies only to the sender, and the client reply handler invokes the
 * stored callback. Quote and repair share one cost calculation, and Repair rebuilds the quote on
 * the server so that it can reject stale client numbers. The definition fields set in Init feed
 * that calculation.
 */
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems.BankingAndCurrency;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Components;
using VRage.Network;
using VRageMath;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;



namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyRepairServiceComponent), typeof(IMyRepairServiceComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_RepairServiceComponent), true)]
    public class MyRepairServiceComponent : MyEventProxyEntityComponent, IMyRepairServiceComponent
    {
        /// <summary>
        /// Set in Init. If the definition is not a repair definition, these stay null or zero.
        /// </summary>
        private MyRepairServiceComponentDefinition m_componentDefinition;
        private HashSet<MyDefinitionId> m_nonRepairableBlocks;
        private int m_baseCostPerBlock;

        public override string ComponentTypeDebugString => "MyRepairServiceComponent";

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MyRepairServiceComponentDefinition;

            // When this returns early, IsNonRepairableBlock treats no block as non-repairable and
            // GetDiscountPriceMultiplier returns 1.
            if (m_componentDefinition == null)
                return;

            m_nonRepairableBlocks = m_componentDefinition.NonRepairableBlocks;
            m_baseCostPerBlock = m_componentDefinition.BaseCostPerBlock;
        }


        /// <summary>
        /// Holds only the latest callback, so a second RequestGrids before the first reply makes
        /// both replies go to the newer callback.
        /// </summary>
        private Action<List<MyObjectBuilder_ServiceGridData>, bool> m_getGridsCallback;

        public void RequestGrids(Action<List<MyObjectBuilder_ServiceGridData>, bool> resultCallback)
        {
            m_getGridsCallback = resultCallback;
            MyMultiplayer.RaiseEvent(this, x => x.GetGridsInSafeZoneRequest);
        }

        [Event, Reliable, Client]
        private void GetGridsInSafeZoneReply(List<MyObjectBuilder_ServiceGridData> cubeGrids, bool isStationGrid)
        {
            // Null-conditional, so a reply that arrives with no stored callback is ignored.
            m_getGridsCallback?.Invoke(cubeGrids, isStationGrid);
        }

        /// <summary>
        /// Server side of RequestGrids. It lists each mechanical group of non-static grids inside
        /// the station's safe zone once, represented by its largest grid and that grid's first big
        /// owner.
        /// </summary>
        [Event, Reliable, Server(ValidationType.Ownership)]
        private void GetGridsInSafeZoneRequest()
        {
            var result = new List<MyObjectBuilder_ServiceGridData>();

            IMyFactionStation faction = GetStation();

            MySafeZone zone;
            if (faction != null && MyEntities.TryGetEntityById(faction.SafeZoneEntityId, out zone))
            {
                // Collects every grid of the groups already listed, so a later grid from the same
                // group is skipped and each group yields at most one entry.
                List<MyCubeGrid> groupsAlreadyNoted = new List<MyCubeGrid>();

                foreach (IMyCubeGrid gridInside in zone.GetGridsInside())
                {
                    MyCubeGrid grid = gridInside as MyCubeGrid;
                    if (grid == null || grid.IsStatic || grid.MarkedForClose || grid.Closed ||
                        groupsAlreadyNoted.Contains(grid))
                    {
                        continue;
                    }

                    List<MyCubeGrid> gridsInGroup = new List<MyCubeGrid>();
                    MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, gridsInGroup);
                    groupsAlreadyNoted.AddRange(gridsInGroup);

                    MyCubeGrid mainGrid = GetMainGrid(gridsInGroup);
                    // Groups whose largest grid has no big owner are left out, because the entry
                    // needs an owner identity.
                    if (mainGrid == null || mainGrid.BigOwners.Count == 0)
                    {
                        continue;
                    }

                    MyIdentity identity = MySession.Static.Players.TryGetIdentity(mainGrid.BigOwners[0]);
                    if (identity == null)
                    {
                        continue;
                    }

                    result.Add(new MyObjectBuilder_ServiceGridData
                    {
                        GridEntityId = mainGrid.EntityId,
                        GridName = mainGrid.DisplayName,
                        Owner = identity.DisplayPlatformName,
                        IsLargeGrid = mainGrid.GridSizeEnum == MyCubeSize.Large,
                        OwnerIdentityId = identity.IdentityId,
                    });
                }
            }

            // The flag is true whenever this block's grid belongs to a station, even if the
            // safe-zone lookup failed and the list is empty. The reply goes only to the requesting
            // endpoint.
            MyMultiplayer.RaiseEvent(this, x => x.GetGridsInSafeZoneReply, result, faction != null, new EndpointId(MyEventContext.Current.Sender.Value));
        }

        /// <summary>
        /// Returns the grid with the most CubeBlocks, or null for an empty list. Because the
        /// comparison is strict, ties keep the earlier grid: counts 5, 8, 8 pick the first 8-block
        /// grid.
        /// </summary>
        private MyCubeGrid GetMainGrid(List<MyCubeGrid> gridsInGroup)
        {
            MyCubeGrid mostBlocksGrid = null;
            foreach (MyCubeGrid grid in gridsInGroup)
            {
                if (mostBlocksGrid == null || grid.CubeBlocks.Count > mostBlocksGrid.CubeBlocks.Count)
                {
                    mostBlocksGrid = grid;
                }
            }

            return mostBlocksGrid;
        }

        private IMyFactionStation GetStation()
        {
            // Null unless the owning entity is a functional block; the grid's entity id is then
            // used to look up the station.
            MyCubeGrid grid = ((Entity as MyCubeBlock)as MyFunctionalBlock)?.CubeGrid;
            if (grid != null)
            {
                return MySession.Static.Factions.GetStationByGridId(grid.EntityId);
            }

            return null;
        } 
        



        private Action<MyObjectBuilder_ServiceQuoteData> m_getQuoteCallback;

        public void RequestRepairQuote(long gridEntityId, Action<MyObjectBuilder_ServiceQuoteData> resultCallback)
        {
            m_getQuoteCallback = resultCallback;
            MyMultiplayer.RaiseEvent(this, x => x.GetRapairQuote, gridEntityId); ;
        }

        [Event, Reliable, Client]
        private void RepairQuoteReply(MyObjectBuilder_ServiceQuoteData cubeGrids)
        {
            m_getQuoteCallback?.Invoke(cubeGrids);
        }

        [Event, Reliable, Server(ValidationType.Ownership)]
        private void GetRapairQuote(long gridEntityId)
        {
            // No reply is sent when the quote cannot be built, so the client callback is not
            // invoked in that case.
            MyObjectBuilder_ServiceQuoteData quote = GetRepairQuote(gridEntityId);

            if (quote != null)
            {
                MyMultiplayer.RaiseEvent(this, x => x.RepairQuoteReply, quote, new EndpointId(MyEventContext.Current.Sender.Value));
            }
        }

        /// <summary>
        /// Cost is BaseCostPerBlock per damaged block plus the minimum price times the missing
        /// count of each component, then scaled by the discount multiplier. For example, base 10
        /// and two damaged blocks, one missing 3 plates priced 20, gives 10 + 10 + 60 = 80; a
        /// multiplier of 0.95 makes 76, with ReputationBonus 0.05.
        /// </summary>
        private MyObjectBuilder_ServiceQuoteData GetRepairQuote(long gridEntityId)
        {
            MyCubeGrid grid;
            if (!MyEntities.TryGetEntityById(gridEntityId, out grid))
            {
                return null;
            }

            IMyFactionStation station = GetStation();
            // Without a station the id falls back to -1, the faction lookup fails and no quote is
            // produced. Past this point, station is known to be non-null.
            if (MySession.Static.Factions.TryGetFactionById(station?.FactionId ?? -1) == null)
            {
                return null;
            }

            MySessionComponentEconomy economy = MySession.Static.GetComponent<MySessionComponentEconomy>();
            if (economy == null)
            {
                return null;
            }

            int totalBlocks = 0;
            int damagedBlocks = 0;
            float claim = 0f;

            Dictionary<string, int> missingComponents = new Dictionary<string, int>();
            List<MyCubeGrid> gridsInGroup = new List<MyCubeGrid>();
            MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, gridsInGroup);

            foreach (MyCubeGrid gridToFind in gridsInGroup)
            {
                foreach (MySlimBlock block in gridToFind.CubeBlocks)
                {
                    // Counts every block of the group, including undamaged and non-repairable
                    // ones.
                    totalBlocks++;
                    if (!ShouldRepairBlock(block))
                    {
                        continue;
                    }

                    damagedBlocks++;
                    // The dictionary is reused per block, so it is cleared to keep one block's
                    // counts from adding to the next.
                    missingComponents.Clear();
                    block.GetMissingComponents(missingComponents);

                    claim += m_baseCostPerBlock;
                    foreach (KeyValuePair<string, int> component in missingComponents)
                    {
                        MyDefinitionId definitionId = new MyDefinitionId(typeof(MyObjectBuilder_Component),
                            component.Key);
                        claim += economy.GetMinimumItemPrice(definitionId) * component.Value;
                    }
                }
            }

            float penalty = GetDiscountPriceMultiplier(station, economy);
            claim *= penalty;
            
            // GridName, IsLargeGrid and GridEntityId describe the requested grid, while the counts
            // and cost cover its whole mechanical group.
            return new MyObjectBuilder_ServiceQuoteData
            {
                GridName = grid.DisplayName,
                IsLargeGrid = grid.GridSizeEnum == MyCubeSize.Large,
                TotalBlocks = totalBlocks,
                DamagedBlocks = damagedBlocks,
                ReputationBonus = 1f - penalty,
                TotalCost = claim,
                GridEntityId = grid.EntityId
                
            };
        }

        private bool ShouldRepairBlock(MySlimBlock block)
        {
            if (IsNonRepairableBlock(block))
                return false;

            // A block needs repair when it is below full integrity or deformed.
            return !block.IsFullIntegrity || block.HasDeformation;
        }

        /// <summary>
        /// Returns 1 unless the requesting player is Friends with the station's faction. Otherwise
        /// it interpolates the discount linearly over the friendly reputation range: with min 500,
        /// max 1500, discounts 0 to 0.1 and reputation 1000, it returns 1 - (0 + 500/1000 × 0.1) =
        /// 0.95.
        /// </summary>
        private float GetDiscountPriceMultiplier(IMyFactionStation station, MySessionComponentEconomy economy)
        {
            if (m_componentDefinition == null)
                return 1;

            // Reads the sender of the current network event, so this only works inside a server
            // event handler.
            long playerId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
            var relationship = MySession.Static.Factions.GetRelationBetweenPlayerAndFaction(playerId, station.FactionId);
            if (relationship.Item1 != MyRelationsBetweenFactions.Friends)
                return 1f;

            int min = economy.EconomyDefinition.ReputationFriendlyMin;
            int max = economy.EconomyDefinition.ReputationFriendlyMax;
            float discountMin = m_componentDefinition.FriendlyReputationDiscountMin;
            float discountMax = m_componentDefinition.FriendlyReputationDiscountMax;

            return 1 - (discountMin + (relationship.Item2 - min) / (float)(max - min) * (discountMax - discountMin));
        }

        /// <summary>
        /// Like the other callbacks, only the latest one is kept.
        /// </summary>
        private Action<RepairResult> m_repairCallback;

        public void RequestRepair(MyObjectBuilder_ServiceQuoteData quote, Action<RepairResult> resultCallback)
        {
            m_repairCallback = resultCallback;
            MyMultiplayer.RaiseEvent(this, x => x.Repair, quote);
        }

        [Event, Reliable, Client]
        private void RepairReply(RepairResult result)
        {
            m_repairCallback?.Invoke(result);
        }

        /// <summary>
        /// Server side of RequestRepair. Every check happens before the balance change, so a
        /// rejected repair costs nothing.
        /// </summary>
        [Event, Reliable, Server(ValidationType.Ownership)]
        private void Repair(MyObjectBuilder_ServiceQuoteData quote)
        {
            if (quote == null)
                return;

            // The client's quote is only compared against; the cost and counts that matter are
            // recomputed here from server state.
            MyObjectBuilder_ServiceQuoteData theQuote = GetRepairQuote(quote.GridEntityId);
            MyCubeGrid grid;
            MyEntities.TryGetEntityById(quote.GridEntityId, out grid);

            if (theQuote == null || grid == null)
            {
                SendRepairResult(RepairResult.Error);
                return;
            }

            long playerId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
            // An exact comparison, so any change in damage, prices or reputation discount since
            // the quote was made rejects the repair.
            bool valuesHaveChanged = theQuote.DamagedBlocks != quote.DamagedBlocks || theQuote.TotalCost != quote.TotalCost;
            if (!grid.BigOwners.Contains(playerId) || valuesHaveChanged || !IsGridInsideSafeZone(grid))
            {
                SendRepairResult(RepairResult.Error);
                return;
            }

            List<MyCubeGrid> gridsInGroup = new List<MyCubeGrid>();
            MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, gridsInGroup);

            if (!HasPCUToRepairGrids(gridsInGroup))
            {
                SendRepairResult(RepairResult.NotEnoughPCU);
                return;
            }

            // Charges the client's TotalCost truncated to long, for example 75.9 becomes 75. It
            // equals the server's figure because of the comparison above.
            if (!MyBankingSystem.ChangeBalance(playerId, -(long)quote.TotalCost))
            {
                SendRepairResult(RepairResult.NotEnoughMoney);
                return;
            }

            foreach (MyCubeGrid gridToRepair in gridsInGroup)
            {
                foreach (MySlimBlock block in gridToRepair.CubeBlocks)
                {
                    // Uses the same test as the quote, so the repaired blocks are the ones that
                    // were priced.
                    if (ShouldRepairBlock(block))
                    {
                        if (block.HasDeformation)
                        {
                            // Deformation is reset separately, because deformation alone also
                            // qualifies a block for repair.
                            gridToRepair.ResetBlockSkeleton(block, true);
                        }

                        block.SetIntegrity_Server(block.MaxIntegrity, block.MaxIntegrity, MyIntegrityChangeEnum.Repair, playerId);
                    }
                }
            }

            SendRepairResult(RepairResult.Success);
        }

        /// <summary>
        /// Replies only to the sender of the current event, so it must be called from inside the
        /// Repair handler.
        /// </summary>
        private void SendRepairResult(RepairResult result)
        {
            MyMultiplayer.RaiseEvent(this, x => x.RepairReply, result, new EndpointId(MyEventContext.Current.Sender.Value));
        }

        private bool IsGridInsideSafeZone(MyCubeGrid grid)
        {
            IMyFactionStation station = GetStation();

            MySafeZone zone;
            if (station == null || !MyEntities.TryGetEntityById(station.SafeZoneEntityId, out zone))
            {
                return false;
            }

            List<IMyCubeGrid> gridsInside = zone.GetGridsInside();

            foreach (var gridInside in gridsInside)
            {
                // The grid is cast to object so that the interface list is checked by reference
                // identity.
                if ((object)grid == gridInside)
                    return true;
            }

            return false;
        }

        private bool IsNonRepairableBlock(MySlimBlock block)
        {
            // False for a null block, a block without a definition, or when no set was loaded.
            return block?.BlockDefinition != null && m_nonRepairableBlocks != null && 
                   m_nonRepairableBlocks.Contains(block.BlockDefinition.Id);
        }

        /// <summary>
        /// Sums per builder the PCU that every non-functional block would add, which is its
        /// definition PCU minus PCU_CONSTRUCTION_STAGE_COST. This counts all non-functional blocks,
        /// regardless of ShouldRepairBlock.
        /// </summary>
        private bool HasPCUToRepairGrids(List<MyCubeGrid> grids)
        {
            Dictionary<long, int> blocksToAddPerOwner = new Dictionary<long, int>();

            // Checks how much PCU will be used by blocks able to to instantly built.
            foreach (MyCubeGrid grid in grids)
            {
                foreach (MySlimBlock block in grid.CubeBlocks)
                {
                    if (block.ComponentStack.IsFunctional) 
                        continue;

                    if (!blocksToAddPerOwner.ContainsKey(block.BuiltBy))
                        blocksToAddPerOwner[block.BuiltBy] = 0;

                    blocksToAddPerOwner[block.BuiltBy] += block.BlockDefinition.PCU - MyCubeBlockDefinition.PCU_CONSTRUCTION_STAGE_COST;;
                }
            }

            // Verifies if any player will exceed the PCU limit if the repair happens.
            foreach (KeyValuePair<long, int> addition in blocksToAddPerOwner)
            {
                if (MyBlockLimits.IsUserIgnoringPcuLimits(addition.Key))
                    continue;

                MyIdentity identity = MySession.Static.Players.TryGetIdentity(addition.Key);

                // Fails when the builder's identity or its block limits are missing, or when its
                // BlockLimits.PCU is below the amount to add.
                if (identity?.BlockLimits == null || identity.BlockLimits.PCU < addition.Value)
                    return false;
            }

            return true;
        }
    }
}
