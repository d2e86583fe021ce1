/*
 * Tracks NPC-spawned grids by entity id, each with a frame count that stays null until a claim
 * timer starts; once the count reaches the session's NPCGridClaimTimeLimit, the grid is dropped
 * from tracking, loses its NPC-spawned flag and has its NPC blocks removed. Grid events start the
 * timer through StartTimer. Registrations, unregistrations and timer writes are queued by the
 * Request methods and applied every 60 gameplay frames in UpdateAfterSimulation. That method then
 * advances each running count and sends the seconds left to clients. Saved counts arrive through
 * Init and are queued on the first update.
 */
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using VRage.Game.Components;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using VRage.Game;
using VRage.Network;
using VRage.Game.ObjectBuilders.Components;
using VRage.Serialization;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using VRage.Collections;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Groups;
using VRage.Library.Utils;
using Sandbox.ModAPI;

namespace SpaceEngineers.Game.SessionComponents
{
    [MySessionComponentDescriptor(MyUpdateOrder.AfterSimulation, 3000, typeof(MyObjectBuilder_SessionComponentNPCGridClaim), null, true)]
    public class MyNPCGridClaimSessionComponent : MySessionComponentBase, IMyNPCGridClaimSessionComponent
    {
        /// <summary>
        /// Set in Init and cleared in UnloadData; RegisterGrid does nothing while it is null.
        /// </summary>
        public static IMyNPCGridClaimSessionComponent Static = null;
        /// <summary>
        /// Grid entity id to frames elapsed; null means tracked with no timer running yet, and a
        /// number means the timer is running.
        /// </summary>
        private CachingDictionary<long, int?> m_NPCGrids = new CachingDictionary<long, int?>();
        /// <summary>
        /// Pending timer writes, applied in the next 60-frame batch; a later request for the same
        /// id replaces an earlier one.
        /// </summary>
        private Dictionary<long, int?> m_NPCGridsChanges = new Dictionary<long, int?>();
        /// <summary>
        /// Concurrent so that RequestRegisterGrid may add ids outside the update, which drains them
        /// with TryDequeueFront.
        /// </summary>
        private MyConcurrentList<long> m_gridIdsToRegister = new MyConcurrentList<long>();
        private List<long> m_gridIdsToUnregister = new List<long>();
        /// <summary>
        /// Holds the loaded builder from Init until the first UpdateAfterSimulation hands it to
        /// InitInternal, which then clears it.
        /// </summary>
        private MyObjectBuilder_SessionComponentNPCGridClaim m_ob = null;
        public event Action<long> ClaimTimerStarted;
        public event Action<long> ClaimTimerResumed;
        public event Action<IMyCubeGrid> GridUnregistered;

        /// <summary>
        /// Handles both tracked and split-off grids, so unsubscribing and raising GridUnregistered
        /// can run twice here: once inside UnregisterGrid and once below.
        /// </summary>
        private void Grid_OnClose(MyEntity obj)
        {
            UnregisterGrid(obj.EntityId);
            var grid = obj as MyCubeGrid;
            if (grid != null)
            {
                UnSubscribeGridEvents(grid);
                GridUnregistered.InvokeIfNotNull(grid);
            }
        }

        private void Grid_OnBlockAdded(MySlimBlock obj)
        {
            StartTimer(obj.CubeGrid);
        }

        /// <summary>
        /// Starts the timer only when the grid is still NPC-spawned, is tracked with a null count,
        /// and has at least one small owner that is a non-zero, non-NPC identity. An owner list
        /// holding only 0 or NPC identities leaves the timer off.
        /// </summary>
        private void Grid_OnBlockOwnershipChanged(MyCubeGrid grid)
        {
            bool notNPCOwned = false;
            var playerCollection = MySession.Static.Players;

            foreach (var owner in grid.SmallOwners)
            {
                if (owner != 0 && !playerCollection.IdentityIsNpc(owner))
                {
                    notNPCOwned = true;
                    break;
                }
            }

            int? value;
            if (grid.IsNpcSpawnedGrid && notNPCOwned && m_NPCGrids.TryGetValue(grid.EntityId, out value) && !value.HasValue)
            {
                StartTimer(grid);
            }
        }

        public void RequestRegisterGrid(long gridId)
        {
            m_gridIdsToRegister.Add(gridId);
        }

        public void RegisterGrid(long gridId)
        {
            if (Static != null)
            {
                var grid = MyEntities.GetEntityById(gridId) as MyCubeGrid;
                // Skips preview grids, non-NPC grids and grids already tracked, so repeated
                // requests for one id register it once.
                if (grid != null && !grid.IsPreview && grid.IsNpcSpawnedGrid && !m_NPCGrids.ContainsKey(grid.EntityId))
                {
                    SubscribeGridEvents(grid);
                    m_NPCGrids.Add(grid.EntityId, null);
                    // Applied at once so that the TryGetValue inside Grid_OnBlockOwnershipChanged
                    // sees the new null entry and can start the timer if the grid is already
                    // player-owned.
                    m_NPCGrids.ApplyChanges();
                    Grid_OnBlockOwnershipChanged(grid);
                }
            }
        }
        private void SubscribeGridEvents(MyCubeGrid grid)
        {
            grid.OnBlockOwnershipChanged += Grid_OnBlockOwnershipChanged;
            grid.OnBlockAdded += Grid_OnBlockAdded;
            grid.OnClose += Grid_OnClose;
            grid.OnGridSplit += Grid_OnGridSplit;
            grid.OnGridMerge += Grid_OnGridMerge;
            grid.OnBlockRemoved += Grid_OnBlockRemoved;
            grid.OnGridBlockDamaged += Grid_OnGridBlockDamaged;
            grid.OnDynamicNPCGridOrSubgridShooting += Grid_OnShooting;
        }

        /// <summary>
        /// The count is taken from the first grid if it is tracked, otherwise from the second. A
        /// missing or null count becomes 0. Both grids then get that count, for example 1200 frames
        /// each. A non-zero count overwrites a running timer and raises ClaimTimerResumed.
        /// </summary>
        private void Grid_OnGridSplit(MyCubeGrid arg1, MyCubeGrid arg2)
        {
            int? value = 0;
            if (!m_NPCGrids.TryGetValue(arg1.EntityId, out value))
            {
                m_NPCGrids.TryGetValue(arg2.EntityId, out value);
            }

            StartTimer(arg1, value.HasValue ? value.Value : 0);
            StartTimer(arg2, value.HasValue ? value.Value : 0);
        }

        private void Grid_OnGridMerge(MyCubeGrid arg1, MyCubeGrid arg2)
        {
            StartTimer(arg1);
            StartTimer(arg2);
        }

        private void Grid_OnShooting(MyCubeGrid grid)
        {
            if (!grid.IsStatic)
            {
                StartTimer(grid);
            }
        }

        private void Grid_OnGridBlockDamaged(IMySlimBlock arg1, float arg2, MyHitInfo? arg3, long arg4)
        {
            if (arg1?.CubeGrid != null)
            {
                var grid = arg1.CubeGrid as MyCubeGrid;
                if (grid != null)
                {
                    StartTimer(grid);
                }
            }
        }

        /// <summary>
        /// Any grid passed here gets an entry on the next batch, even one never registered. The
        /// physical-group loop also reaches this grid itself, with startOnSubgroups false. Once the
        /// timer is requested, the handlers that only exist to start it are removed; close, split
        /// and merge stay attached.
        /// </summary>
        private void StartTimer(MyCubeGrid grid, int time = 0, bool startOnSubgroups = true)
        {
            // Start the timers of all NPC grids in the physical group as well
            if (startOnSubgroups)
            {
                var group = MyCubeGridGroups.Static.Physical.GetGroup(grid);
                if (group != null)
                {
                    foreach (var node in group.Nodes)
                    {
                        if (node.NodeData != null && node.NodeData.IsNpcSpawnedGrid)
                        {
                            StartTimer(node.NodeData, time, false);
                        }
                    }
                }
            }

            // Set this grid's timer to 'time'
            RequestSetFramesElapsed(grid.EntityId, time);

            grid.OnGridBlockDamaged -= Grid_OnGridBlockDamaged;
            grid.OnBlockOwnershipChanged -= Grid_OnBlockOwnershipChanged;
            grid.OnBlockRemoved -= Grid_OnBlockRemoved;
            grid.OnBlockAdded -= Grid_OnBlockAdded;
            grid.OnDynamicNPCGridOrSubgridShooting -= Grid_OnShooting;
        }

        private void UnSubscribeGridEvents(MyCubeGrid grid)
        {
            grid.OnBlockOwnershipChanged -= Grid_OnBlockOwnershipChanged;
            grid.OnBlockAdded -= Grid_OnBlockAdded;
            grid.OnClose -= Grid_OnClose;
            grid.OnGridSplit -= Grid_OnGridSplit;
            grid.OnGridMerge -= Grid_OnGridMerge;
            grid.OnBlockRemoved -= Grid_OnBlockRemoved;
            grid.OnGridBlockDamaged -= Grid_OnGridBlockDamaged;
            grid.OnDynamicNPCGridOrSubgridShooting -= Grid_OnShooting;
        }

        private void Grid_OnBlockRemoved(MySlimBlock obj)
        {
            StartTimer(obj.CubeGrid);
        }

        public void RequestUnregisterGrid(long gridId)
        {
            m_gridIdsToUnregister.Add(gridId);
        }

        public void UnregisterGrid(long gridId)
        {
            var grid = MyEntities.GetEntityById(gridId) as MyCubeGrid;
            if (grid != null)
            {
                UnSubscribeGridEvents(grid);
                GridUnregistered.InvokeIfNotNull(grid);
            }
            m_NPCGrids.Remove(gridId);
        }

        /// <summary>
        /// A request for 0 is dropped when a committed running count already exists, so repeated
        /// triggers never reset a timer. Any other value, null included, is queued and raises
        /// ClaimTimerResumed.
        /// </summary>
        public void RequestSetFramesElapsed(long gridEntityId, int? elapsed)
        {
            int? currentElapsed;
            if (elapsed == 0 && m_NPCGrids.TryGetValue(gridEntityId, out currentElapsed) && currentElapsed != null)
            {
                return;
            }
            m_NPCGridsChanges[gridEntityId] = elapsed;

            if (elapsed == 0)
            {
                ClaimTimerStarted.InvokeIfNotNull(gridEntityId);
            }
            else
            {
                ClaimTimerResumed.InvokeIfNotNull(gridEntityId);
            }
        }

        public void SetFramesElapsed(long gridEntityId, int? elapsed)
        {
            m_NPCGrids[gridEntityId] = elapsed;
        }


        public override void UpdateAfterSimulation()
        {
            base.UpdateAfterSimulation();

            // Saved state is loaded on the first update rather than in Init.
            if (m_ob != null)
            {
                InitInternal();
            }

            long gridId = 0;

            // Everything below runs once per 60 gameplay frames, which is why each running count
            // grows by 60 per pass.
            if ((MySession.Static.GameplayFrameCounter % 60) != 0)
                return;
            { 
                // Registration runs before the queued timer writes, so a saved count written by
                // InitInternal replaces the null that RegisterGrid stores.
                while (m_gridIdsToRegister.TryDequeueFront(ref gridId))
                {
                    RegisterGrid(gridId);
                    m_NPCGrids.ApplyChanges();
                }
                m_NPCGrids.ApplyChanges();

                foreach (var val in m_gridIdsToUnregister)
                {
                    UnregisterGrid(val);
                    m_NPCGrids.ApplyChanges();
                }
                m_NPCGrids.ApplyChanges();
                m_gridIdsToUnregister.Clear();

                foreach (var val in m_NPCGridsChanges)
                {
                    SetFramesElapsed(val.Key, val.Value);
                }
                m_NPCGrids.ApplyChanges();
                m_NPCGridsChanges.Clear();

                foreach (var key in m_NPCGrids.Keys)
                {
                    int? count;
                    if (m_NPCGrids.TryGetValue(key, out count) && count != null)
                    {
                        // Only the local copy changes here; GetTicksRemaining below reads the
                        // stored value from before this pass's increment.
                        count += 60;

                        MyCubeGrid entity = MyEntities.GetEntityById(key) as MyCubeGrid;
                        if (entity != null)
                        {
                            // Sends whole seconds: with a 10 limit and 6000 frames stored, (36000
                            // − 6000) / 60 = 500.
                            MyMultiplayer.RaiseEvent(entity, x => x.UpdateTimeOnClients, GetTicksRemaining(key) / 60);
                        }

                        if (GetTicksRemaining(key) <= 0)
                        {
                            // Unregistering first removes the entry and detaches the handlers
                            // before the NPC flag is cleared and NPC blocks are removed.
                            UnregisterGrid(key);
                            MyCubeGrid grid = MyEntities.GetEntityById(key) as MyCubeGrid;
                            if (grid != null && grid.IsNpcSpawnedGrid)
                            {
                                grid.IsNpcSpawnedGrid = false;
                                grid.RemoveNPCBlocks();
                            }
                        }
                        else
                        {
                            m_NPCGrids[key] = count;
                        }
                    }
                }
            }
            m_NPCGrids.ApplyChanges();
        }


        public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
        {
            Static = this;
            m_ob = sessionComponent as MyObjectBuilder_SessionComponentNPCGridClaim;

            base.Init(sessionComponent);
        }

        private void InitInternal()
        {
            if (m_ob.NPCGrids != null)
            {
                // Each saved id is queued for registration and its saved count is queued as a
                // timer write; both take effect in the next 60-frame batch.
                foreach (var keyval in m_ob.NPCGrids.Dictionary)
                {
                    RequestRegisterGrid(keyval.Key);
                    RequestSetFramesElapsed(keyval.Key, keyval.Value);
                }
            }
            m_ob = null;
        }

        public override MyObjectBuilder_SessionComponent GetObjectBuilder()
        {
            var ob = base.GetObjectBuilder() as MyObjectBuilder_SessionComponentNPCGridClaim;
            // Writes every committed entry, null counts included, so grids without a running timer
            // are still registered after loading.
            ob.NPCGrids = new SerializableDictionary<long, int?>();
            foreach (var keyval in m_NPCGrids)
            {
                ob.NPCGrids.Dictionary.Add(keyval.Key, keyval.Value);
            }
            return ob;
        }

        protected override void UnloadData()
        {
            base.UnloadData();
            m_NPCGrids = null;
            Static = null;
        }

        /// <summary>
        /// Returns null both for an untracked grid and for a tracked grid whose timer has not
        /// started.
        /// </summary>
        public int? GetFramesElapsed(long gridEntityId)
        {
            int? elapsed;
            if (m_NPCGrids.TryGetValue(gridEntityId, out elapsed))
            {
                return elapsed;
            }

            return null;
        }

        public TimeSpan? GetTimeRemaining(long gridEntityId)
        {
            int? val;
            if (m_NPCGrids.TryGetValue(gridEntityId, out val) && val != null)
            {

                // The limit times 60 gives seconds, and frames divided by 60 (integer division)
                // gives whole seconds elapsed. For example, a limit of 10 with 6000 frames gives
                // 600 − 100 = 500 seconds.
                return TimeSpan.FromSeconds((MySession.Static.Settings.NPCGridClaimTimeLimit * 60) - (val.Value / 60));
            }
            return null;
        }

        public int GetTicksRemaining(long gridEntityId)
        {
            // Limit × 3600 frames minus frames elapsed. This reads the committed entry directly,
            // so the grid must be tracked with a non-null count; the update loop checks this
            // before calling.
            return (MySession.Static.Settings.NPCGridClaimTimeLimit * 60 * 60) - m_NPCGrids[gridEntityId].Value;
        }

        public override bool IsRequiredByGame
        {
            get
            {
                return true;
            }
        }
    }
}
