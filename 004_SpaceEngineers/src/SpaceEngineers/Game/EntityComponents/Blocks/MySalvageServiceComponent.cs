/*
 * Lets a player sell a grid parked in a faction station's safe zone for credits. It does this
 * through three client-to-server round trips: list the eligible grids, quote a price, then accept
 * the quote. Each public Request method stores a callback in a field and raises a server event.
 * The server handler checks the sender, builds a result and raises a client event aimed only at
 * that sender, and that event invokes the stored callback. Only one callback of each kind is held,
 * so a second request made before its reply replaces the first callback. Quote and acceptance both
 * price the grid as the economy's minimal grid price times the definition's percentage, and
 * acceptance recomputes that price before paying and closing the whole mechanical group.
 */
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.GameSystems.BankingAndCurrency;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Components;
using VRage.Network;
using VRage.Utils;
using VRageMath;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities.Cube;


namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MySalvageServiceComponent), typeof(IMySalvageServiceComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SalvageServiceComponent), true)]
    public class MySalvageServiceComponent : MyEventProxyEntityComponent, IMySalvageServiceComponent
    {
        public override string ComponentTypeDebugString => "MySalvageServiceComponent";

        /// <summary>
        /// Set by Init and read for the price percentage and the friendly bonus range in GetQuote,
        /// AcceptOffer and GetPlayerBonus.
        /// </summary>
        private MySalvageServiceComponentDefinition m_componentDefinition;

        public override bool IsSerialized()
        {
            // Returning false keeps this component out of saved data; it holds only its definition
            // and transient callbacks.
            return false;
        }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MySalvageServiceComponentDefinition;
        }

        #region Get Grids

        /// <summary>
        /// Held on the requesting client until GetGridsResult arrives; each RequestGrids call
        /// overwrites it.
        /// </summary>
        Action<List<MyObjectBuilder_ServiceGridData>, bool> m_gridsResultCallback;

        public void RequestGrids(Action<List<MyObjectBuilder_ServiceGridData>, bool> resultCallback)
        {
            m_gridsResultCallback = resultCallback;
            // GetGrids runs on the server, and its answer comes back through GetGridsResult.
            MyMultiplayer.RaiseEvent(this, x => x.GetGrids);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Sender)]
        void GetGrids()
        {
            List<MyObjectBuilder_ServiceGridData> results = new List<MyObjectBuilder_ServiceGridData>();
            var station = GetStation();

            // Captured so the reply goes back only to the client that asked.
            EndpointId senderId = MyEventContext.Current.Sender;
            // With no station or no safe zone the list stays empty, and the station flag in the
            // reply still tells the client whether this block sits on a station.
            if (station != null && MyEntities.TryGetEntityById(station.SafeZoneEntityId, out MySafeZone safezone))
            {
                // Keeps a mechanical group from being listed more than once when several of its
                // grids are inside the zone.
                HashSet<MyCubeGrid> processed = new HashSet<MyCubeGrid>();
                var gridsInside = safezone.GetGridsInside();

                foreach (IMyCubeGrid untypedGrid in gridsInside)
                {
                    // This grid may already be processed or it is static.
                    if (!(untypedGrid is MyCubeGrid grid) || grid.IsStatic || grid.MarkedForClose || grid.Closed || processed.Contains(grid))
                    {
                        continue;
                    }

                    // Find other grids that might as well be part of the same station.
                    List<MyCubeGrid> gridsInGroup = new List<MyCubeGrid>();
                    MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, gridsInGroup);
                    // Every grid in the group is marked, including grids outside the zone, so
                    // later iterations skip the whole group.
                    processed.UnionWith(gridsInGroup);

                    // Find a main grid, which might be different from the currently processed, so that we 
                    // don't have to show all grids in the station in the list
                    MyCubeGrid mainGrid = GetMainGrid(gridsInGroup);

                    // A group whose main grid has no majority owner is not offered.
                    if (mainGrid == null || mainGrid.BigOwners.Count == 0)
                    {
                        continue;
                    }

                    // This grid is not player owned
                    MyIdentity identity = MySession.Static.Players.TryGetIdentity(mainGrid.BigOwners[0]);
                    if (identity == null)
                    {
                        continue;
                    }

                    string owner = identity.DisplayPlatformName;

                    results.Add(new MyObjectBuilder_ServiceGridData
                    {
                        GridEntityId = mainGrid.EntityId,
                        GridName = mainGrid.DisplayName,
                        Owner = owner,
                        IsLargeGrid = mainGrid.GridSizeEnum == MyCubeSize.Large
                    });
                }
            }

            // The flag is true whenever the block's grid is a faction station, even if no safe
            // zone entity was found.
            MyMultiplayer.RaiseEvent(this, x => x.GetGridsResult, results, station != null, senderId);
        }

        /// <summary>
        /// Finds the largest grid in the group.
        /// </summary>
        MyCubeGrid GetMainGrid(List<MyCubeGrid> gridsInGroup)
        {
            // The strict comparison keeps the earlier grid on ties, so block counts 10, 25, 25
            // select the second grid. An empty list returns null.
            MyCubeGrid mainGrid = null;
            foreach (var grid in gridsInGroup)
            {
                if (mainGrid == null || grid.CubeBlocks.Count > mainGrid.CubeBlocks.Count)
                {
                    mainGrid = grid;
                }
            }
            return mainGrid;
        }

        [Event, Reliable, Client]
        void GetGridsResult(List<MyObjectBuilder_ServiceGridData> grids, bool isStationGrid)
        {
            // The null-conditional call drops a reply that arrives after ClearCallbacks.
            m_gridsResultCallback?.Invoke(grids, isStationGrid);
        }

        IMyFactionStation GetStation()
        {
            // Yields null when the owning entity is not a functional block, and GetStation then
            // returns null.
            MyCubeGrid grid = (Entity as MyFunctionalBlock)?.CubeGrid;

            if (grid != null)
            {
                // The station is looked up by the id of the grid this block is on, so the result
                // is null when that grid is not a station.
                return MySession.Static.Factions.GetStationByGridId(grid.EntityId);
            }

            return null;
        }

        #endregion Get Grids

        #region Get Offer

        Action<MyObjectBuilder_SalvageServiceQuote> m_quoteCallback;

        public void RequestQuote(Action<MyObjectBuilder_SalvageServiceQuote> resultCallback, long gridEntityId)
        {
            m_quoteCallback = resultCallback;
            MyMultiplayer.RaiseEvent(this, x => x.GetQuote, gridEntityId);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Sender)]
        void GetQuote(long gridEntityId)
        {
            EndpointId senderId = MyEventContext.Current.Sender;

            // Every failure reply carries only Failed = true and no grid details.
            if (!CheckRequest(gridEntityId, out MyCubeGrid grid, out var station))
            {
                // Error

                MyMultiplayer.RaiseEvent(this, x => x.GetQuoteResult, new MyObjectBuilder_SalvageServiceQuote { Failed = true }, senderId);

                return;
            }

            var economy = MySession.Static.GetComponent<MySessionComponentEconomy>();

            if (economy == null)
            {
                // Error

                MyMultiplayer.RaiseEvent(this, x => x.GetQuoteResult, new MyObjectBuilder_SalvageServiceQuote {Failed = true }, senderId);

                return;
            }

            // For example, a minimal price of 10000 with MinPricePercentage 0.5 gives 5000, and
            // the cast drops any fraction. The reputation bonus is sent separately and is not
            // included in TotalOffered.
            long totalOffered = (long)(economy.GetGridMinimalPrice(grid, out bool hasInventory, out int totalBlocks) * m_componentDefinition.MinPricePercentage);

            float playerBonus = GetPlayerBonus(station, economy, senderId);

            MyObjectBuilder_SalvageServiceQuote quote = new MyObjectBuilder_SalvageServiceQuote
            {
                GridEntityId = gridEntityId,
                GridName = grid.DisplayName,
                IsLargeGrid = grid.GridSizeEnum == MyCubeSize.Large,
                IsInventoryEmpty = !hasInventory,
                NumberOfBlocks = totalBlocks,
                ReputationBonus = playerBonus,
                TotalOffered = totalOffered,
            };

            MyMultiplayer.RaiseEvent(this, x => x.GetQuoteResult, quote, senderId);

            return;
        }

        float GetPlayerBonus(IMyFactionStation station, MySessionComponentEconomy economy, EndpointId sender)
        {
            // The bonus is 0 unless the sender's relation to the station's faction is Friends and
            // their reputation is at least ReputationFriendlyMin. Otherwise the reputation's
            // position between the friendly min and max maps linearly onto
            // MinFriendlyBonus..MaxFriendlyBonus. For example, min 500, max 1500 and reputation
            // 1000 give a coefficient of 0.5, which turns a bonus range of 0.05–0.15 into 0.10.
            float bonus = 0;

            long identityId = MySession.Static.Players.TryGetIdentityId(sender.Value);
            var (relation, reputation) = MySession.Static.Factions.GetRelationBetweenPlayerAndFaction(identityId, station.FactionId);

            if (relation == MyRelationsBetweenFactions.Friends && reputation >= economy.EconomyDefinition.ReputationFriendlyMin)
            {
                int reputationRange = economy.EconomyDefinition.ReputationFriendlyMax - economy.EconomyDefinition.ReputationFriendlyMin;
                float coefficient = (float)(reputation - economy.EconomyDefinition.ReputationFriendlyMin) / (float)reputationRange;

                bonus = MathHelper.Lerp(m_componentDefinition.MinFriendlyBonus, m_componentDefinition.MaxFriendlyBonus, coefficient);
            }

            return bonus;
        }

        bool CheckRequest(long gridEntityId, out MyCubeGrid grid, out IMyFactionStation station)
        {
            // Succeeds only when this block is on a station, the grid exists, the sender's
            // identity is the grid's first big owner, the station's safe zone exists, and the grid
            // or a member of its mechanical group is listed inside that zone.
            grid = null;

            station = GetStation();

            if (station == null)
            {
                return false;
            }

            if (!MyEntities.TryGetEntityById(gridEntityId, out grid))
            {
                return false;
            }

            EndpointId senderId = MyEventContext.Current.Sender;
            long identityId = MySession.Static.Players.TryGetIdentityId(senderId.Value);

            // Only BigOwners[0] is compared with the sender's identity.
            if (grid.BigOwners.Count == 0 || grid.BigOwners[0] != identityId)
            {
                return false;
            }

            // The grid group has to be parked inside the station's safe zone.
            if (!MyEntities.TryGetEntityById(station.SafeZoneEntityId, out MySafeZone safezone))
            {
                return false;
            }

            List<MyCubeGrid> gridsInGroup = new List<MyCubeGrid>();
            MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, gridsInGroup);

            foreach (IMyCubeGrid untypedGrid in safezone.GetGridsInside())
            {
                // One group member inside the zone is enough; the rest of the group may be outside
                // and is still closed when the offer is accepted.
                if (untypedGrid is MyCubeGrid insideGrid && (insideGrid == grid || gridsInGroup.Contains(insideGrid)))
                {
                    return true;
                }
            }

            return false;
        }

        [Event, Reliable, Client]
        void GetQuoteResult(MyObjectBuilder_SalvageServiceQuote quote)
        {
            m_quoteCallback?.Invoke(quote);
        }

        #endregion Get Offer

        #region Accept Offer

        /// <summary>
        /// Receives true only after the payment has been made and the group has been closed.
        /// </summary>
        Action<bool> m_acceptOfferCallback;

        public void RequestAcceptOffer(Action<bool> resultCallback, MyObjectBuilder_SalvageServiceQuote quote)
        {
            m_acceptOfferCallback = resultCallback;
            MyMultiplayer.RaiseEvent(this, x => x.AcceptOffer, quote);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Sender)]
        void AcceptOffer(MyObjectBuilder_SalvageServiceQuote quote)
        {
            EndpointId senderId = MyEventContext.Current.Sender;

            if (!CheckRequest(quote.GridEntityId, out MyCubeGrid grid, out var station))
            {
                // Error

                MyMultiplayer.RaiseEvent(this, x => x.AcceptOfferResult, false, senderId);

                return;
            }

            // The sender is resolved to an identity again here, because CheckRequest keeps its
            // identity id local.
            long identityId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
            MyPlayer player = GetPlayer(identityId);

            if (player == null || player.Character == null)
            {
                MyLog.Default.WriteToLogAndAssert("AcceptOffer - Player not found.");
                return;
            }

            if (!MyBankingSystem.Static.TryGetAccountInfo(identityId, out MyAccountInfo playerAccount))
            {
                // Error

                string debugString = "BuyItem - Player does not have account.";
                MyLog.Default.WriteToLogAndAssert(debugString);

                MyMultiplayer.RaiseEvent(this, x => x.AcceptOfferResult, false, senderId);

                return;
            }

            var economy = MySession.Static.GetComponent<MySessionComponentEconomy>();
            if (economy == null)
            {
                return;
            }

            // Check that the grid hasn't changed since the offer

            long totalOffered = (long)(economy.GetGridMinimalPrice(grid, out bool hasInventory, out int totalBlocks) * m_componentDefinition.MinPricePercentage);

            // Recomputing the price and block count rejects a quote that no longer matches the
            // grid as it is now. MarkedForClose rejects a grid that is already being removed.
            if (totalOffered != quote.TotalOffered || totalBlocks != quote.NumberOfBlocks || grid.MarkedForClose)
            {
                MyMultiplayer.RaiseEvent(this, x => x.AcceptOfferResult, false, senderId);

                return;
            }

            // Add reputation reward

            float playerBonus = 1 + GetPlayerBonus(station, economy, senderId);
            // The bonus scales the offer multiplicatively; 5000 with a bonus of 0.10 becomes 5500,
            // truncated to a whole amount.
            totalOffered = (long)(totalOffered * playerBonus);

            // Add money

            MyBankingSystem.ChangeBalance(player.Identity.IdentityId, totalOffered);

            // Delete grid

            List<MyCubeGrid> gridsInGroup = new List<MyCubeGrid>();
            // Payment comes before removal. The group is read again here so that every attached
            // grid is closed, including grids outside the safe zone.
            MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, gridsInGroup);

            foreach (MyCubeGrid groupGrid in gridsInGroup)
            {
                groupGrid.DismountAllCockpits();
                groupGrid.Close();
            }

            MyMultiplayer.RaiseEvent(this, x => x.AcceptOfferResult, true, senderId);
        }

        MyPlayer GetPlayer(long identityId)
        {
            // Returns null when the identity is unknown or has no character, because the player is
            // found through the identity's character.
            var identity = MySession.Static.Players.TryGetIdentity(identityId);
            if (identity == null || identity.Character == null)
            {
                return null;
            }

            return MyPlayer.GetPlayerFromCharacter(identity.Character);
        }

        [Event, Reliable, Client]
        void AcceptOfferResult(bool completed)
        {
            m_acceptOfferCallback?.Invoke(completed);
        }

        #endregion Accept Offer

        #region Misc

        // Invoked when the player closes the menu but, for example, not when entity is closed.
        public void ClearCallbacks()
        {
            m_acceptOfferCallback = null;
            m_gridsResultCallback = null;
            m_quoteCallback = null;
        }

        #endregion Misc
    }
}
