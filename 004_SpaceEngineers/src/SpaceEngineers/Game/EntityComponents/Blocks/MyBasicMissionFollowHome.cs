/*
 * Keeps a grid within a minimum–maximum distance band around a chosen home, which is either a
 * beacon entity or a stored GPS position, by driving the grid's AiBlockSystem. On the server,
 * while this mission is selected and the block's AI component is activated, it checks whether the
 * grid's reference position has left the band. If so, it generates a target point inside the band:
 * a planet-surface search when the home is in natural gravity, free-space sampling otherwise. That
 * point goes to the AI system as a one-way movement waypoint. Position-change handlers schedule a
 * delayed re-target when the grid drifts out, and waypoint-reached events either pick a new random
 * wander point or force the grid to rotate to the target orientation. Ranges, the wander flag and
 * the home selection are two-way synced fields that terminal controls write, and they are saved
 * through the object builder that Deserialize stores and OnAddedToContainer applies.
 */
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Planet;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using SpaceEngineers.Game.Entities.Blocks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.Sync;
using VRage.ModAPI;
using VRage.Game.Components.Interfaces;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Screens.Helpers;
using VRage.Game.ObjectBuilders.AI;

using VRage.Library.Utils;

using VRageMath;



using VRage.Input;
using VRage.Utils;
using Sandbox.Engine.Multiplayer;
using SpaceEngineers.Game.ModAPI.Ingame;
using FlightMode = Sandbox.ModAPI.Ingame.FlightMode;
using MySync = Sandbox.Game.Multiplayer.Sync;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// The component is registered under both its own type and IMyBasicMissionFollowHome, and the
    /// builder attribute ties it to MyObjectBuilder_BasicMissionFollowHome. Waypoint and rotation
    /// commands are only issued on the server and only while IsSelected is true.
    /// </summary>
    [MyComponentType(typeof(MyBasicMissionFollowHome), typeof(IMyBasicMissionFollowHome))]
    [MyComponentBuilder(typeof(MyObjectBuilder_BasicMissionFollowHome), true)]
    public class MyBasicMissionFollowHome : MyEventProxyEntityComponent, IMyBasicMissionFollowHome, IMyTerminalControlsProviderComponent, IMyBasicMissionComponent
    {
        /// <summary>
        /// Supplies the range limits and defaults. It stays null if Init receives a definition of
        /// another type.
        /// </summary>
        private MyBasicMissionFollowHomeDefinition m_componentDefinition;
        /// <summary>
        /// Set by Deserialize and consumed once by OnAddedToContainer, which applies it after the
        /// defaults and then sets it back to null.
        /// </summary>
        private MyObjectBuilder_BasicMissionFollowHome m_deserializeBuilder;

        /// <summary>
        /// Resolved on every access, so it always refers to the block's current grid. It is null
        /// when Entity is not a terminal block.
        /// </summary>
        private MyAiBlockSystem AiBlockSystem => (Entity as MyTerminalBlock)?.CubeGrid.GridSystems.AiBlockSystem;

        /// <summary>
        /// m_homeTargetWaypoint is the in-band point the grid should fly to; while it is null,
        /// TryGoingToNextWaypoint falls back to wandering. m_nextWanderWaypoint is a cached random
        /// point that is reused until TargetWaypointReached clears it.
        /// </summary>
        private MyAutopilotWaypoint m_homeTargetWaypoint, m_nextWanderWaypoint;

        /// <summary>
        /// The last generated home target. Its Up and Forward axes drive the forced rotation after
        /// arrival. It is reset to Identity when the home is cleared.
        /// </summary>
        private MatrixD m_targetMatrix;
        private bool m_isSelected = false;
        /// <summary>
        /// Records that TargetWaypointReached is attached to the current grid's AI system, so the
        /// handler is added only once and is moved along when the block changes grid.
        /// </summary>
        private bool m_subscribedToAiComp;

        /// <summary>
        /// These five fields are synced both ways, so a client write such as a terminal edit
        /// propagates like a server write.
        /// </summary>
        private readonly Sync<bool, SyncDirection.BothWays> m_isWanderEnabled;
        private readonly Sync<float, SyncDirection.BothWays> m_minRange;
        private readonly Sync<float, SyncDirection.BothWays> m_maxRange;
        /// <summary>
        /// Holds hash, name and position of a GPS home. Null, or a Hash of 0, means there is no GPS
        /// home (see HasGps).
        /// </summary>
        private readonly Sync<GpsInfo?, SyncDirection.BothWays> m_selectedGpsHash;
        /// <summary>
        /// 0 means no beacon home. Selecting a GPS home sets this to 0, and selecting a beacon sets
        /// the GPS field to null, so at most one kind of home is active.
        /// </summary>
        private readonly Sync<long, SyncDirection.BothWays> m_selectedBeaconEntityId;
        /// <summary>
        /// The entity resolved from m_selectedBeaconEntityId. Its position and close events are
        /// subscribed while it is held here.
        /// </summary>
        private MyEntity m_selectedHomeEntity;
        /// <summary>
        /// Set on the server only while loading a save that stored a bare hash.
        /// OnBlockWakeUpAfterInit then fills in the name and coordinates from the GPS store.
        /// </summary>
        private GpsInfo? m_newGpsInfo;

        public int TerminalControlCreationPriority { get; set; }

        private const int MAX_WAYPOINT_GENERATION_ATTEMPTS = 100;
        /// <summary>
        /// Throttles re-targeting. For example, a drift detected at gameplay frame 1000 runs
        /// DelayedGoHome at frame 1015.
        /// </summary>
        private const int DELAY_IN_FRAMES_BEFORE_GO_HOME_AGAIN = 15;
        /// <summary>
        /// An angle in radians, about 1.7 degrees. Below it, the grid's up axis counts as aligned
        /// with the target's up axis.
        /// </summary>
        private const float MIN_FOLLOW_UP_AXIS_ANGLE_DELTA = 0.03f;

        #region Properties
        /// <summary>
        /// Status text for this component, rebuilt by UpdateDetailedInfo.
        /// </summary>
        public StringBuilder DetailedInfo { get; } = new StringBuilder();
        public override string ComponentTypeDebugString => "BasicMissionFollowHome";

        public MyStringId MissionName => MySpaceTexts.BasicMission_FollowHome;
        public long UniqueSelectionId { get; private set; }

        /// <summary>
        /// Selection state of this mission on the block. Only a real change triggers server work,
        /// but the flight block status is refreshed on every set and on every machine.
        /// </summary>
        public bool IsSelected
        {
            get => m_isSelected;
            set
            {
                if (m_isSelected != value)
                {
                    m_isSelected = value;
                    if (MySync.IsServer)
                    {
                        if (Entity as MyCubeBlock is { } block)
                        {
                            MyAiBlockSystem blockSystem = block.CubeGrid.GridSystems.AiBlockSystem;
                            // On deselect, the AI system's waypoints and forced rotation are
                            // cleared and the home is forgotten, so a later selection starts with
                            // no home and no stale target.
                            if (!m_isSelected)
                            {
                                blockSystem.SetMovementWaypoints(null, false);
                                blockSystem.SetForceRotate(null);
                                m_selectedBeaconEntityId.Value = 0;
                                m_selectedGpsHash.Value = null;
                                m_targetMatrix = MatrixD.Identity;
                                m_homeTargetWaypoint = null;
                                m_nextWanderWaypoint = null;
                            }

                            // Behaviour starts only when the block has an AI component.
                            // ExecuteBehavior acts further only if that component is activated.
                            if (Entity.Components.TryGet<IMyAiBlockComponent>(out var comp) && m_isSelected)
                            {
                                ExecuteBehavior(comp, blockSystem);
                                // UpdateActiveState can also attach this handler, so the flag
                                // prevents a second subscription.
                                if (!m_subscribedToAiComp)
                                {
                                    blockSystem.MovementWaypointReached += TargetWaypointReached;
                                    m_subscribedToAiComp = true;
                                }
                            }
                        }
                    }
                }
                UpdateSbForFlightBlock();
            }
        }

        /// <summary>
        /// Writes are ignored while the mission is not selected. OnMinRangeValueChanged keeps the 1
        /// m gap to MaxRange.
        /// </summary>
        public float MinRange
        {
            get => m_minRange.Value;
            set
            {
                if (IsSelected)
                {
                    m_minRange.Value = value;
                }
            }
        }

        /// <summary>
        /// Writes are ignored while the mission is not selected. OnMaxRangeValueChanged keeps the
        /// gap and forwards the new maximum to the AI system.
        /// </summary>
        public float MaxRange
        {
            get => m_maxRange.Value;
            set
            {
                if (IsSelected)
                {
                    m_maxRange.Value = value;
                }
            }
        }

        /// <summary>
        /// Writes are ignored unless selected. The status text is refreshed either way.
        /// </summary>
        public bool Wander
        {
            get => m_isWanderEnabled.Value;
            set
            {
                if (IsSelected)
                {
                    m_isWanderEnabled.Value = value;
                }
                UpdateSbForFlightBlock();
            }
        }

        #endregion

        /// <summary>
        /// Takes UniqueSelectionId from the definition and hooks the wander and beacon sync fields
        /// so that their changes refresh the flight block status.
        /// </summary>
        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyBasicMissionFollowHomeDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }
            m_isWanderEnabled.ValueChanged += OnIsWanderEnabledValueChanged;
            m_selectedBeaconEntityId.ValueChanged += UpdateSbForFlightBlock;
        }

        /// <summary>
        /// Builds the status line shown on the AI flight block. It uses the beacon name when the
        /// beacon is open, and a valid GPS name overrides it. An empty name leaves the text empty,
        /// and that empty text still replaces the previous status. The optional parameter lets this
        /// method serve directly as a sync ValueChanged handler. Only the server writes the flight
        /// block text, but UpdateDetailedInfo runs on every machine.
        /// </summary>
        private void UpdateSbForFlightBlock(SyncBase obj = null)
        {
            if (MySync.IsServer && m_isSelected)
            {
                if (Entity as MyCubeBlock is { } block &&
                    Entity.Components.TryGet<IMyAiBlockComponent>(out var aiBlockComponent) &&
                    aiBlockComponent.IsActivated)
                {
                    StringBuilder detailedInfo = new StringBuilder();
                    string name = "";
                    var anyEntity = m_selectedBeaconEntityId.Value;
                    MyEntity entity = MyEntities.GetEntityById(anyEntity);
                    MyEntity beacon = entity;
                    // A closed beacon contributes no name.
                    if (entity != null && beacon is { Closed: false})
                    {
                        name = beacon.DisplayName;
                    }

                    // Checked after the beacon, so the GPS name wins when both are set.
                    if (HasGps())
                    {
                        name = m_selectedGpsHash.Value.Value.Name;
                    }

                    if (!string.IsNullOrEmpty(name))
                    {
                        if (m_isWanderEnabled)
                        {
                            detailedInfo.AppendFormat(MySpaceTexts.FollowHome_StatusMessage_Wandering, name);
                        }
                        else
                        {
                            detailedInfo.AppendFormat(MySpaceTexts.FollowPlayer_Following, name);
                        }
                    }

                    // Assigned even when empty, which clears an outdated status.
                    block.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = detailedInfo;
                }
            }
            UpdateDetailedInfo();
        }

        /// <summary>
        /// Order matters here. Defaults are clamped and written first, and a saved builder then
        /// overrides them. Sync bounds are validated next, and event subscriptions (server-only
        /// ones included) are attached last, followed by a status refresh.
        /// </summary>
        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            // Each default is clamped into its own definition bounds. For example, DefaultMinRange
            // 50 within [10, 100] stays 50, and DefaultMaxRange 40 within [20, 200] stays 40; the
            // check below then raises the maximum to 51.
            float defaultMinRange = MathHelper.Clamp(m_componentDefinition.DefaultMinRange, m_componentDefinition.MinimalMinRange, m_componentDefinition.MaximalMinRange);
            float defaultMaxRange = MathHelper.Clamp(m_componentDefinition.DefaultMaxRange, m_componentDefinition.MinimalMaxRange, m_componentDefinition.MaximalMaxRange);

            // Enforces at least 1 m between the minimum and maximum ranges.
            if (defaultMaxRange < defaultMinRange + 1)
            {
                defaultMaxRange = defaultMinRange + 1;
            }

            //default ranges
            m_minRange.SetLocalValue(defaultMinRange);
            m_maxRange.SetLocalValue(defaultMaxRange);
            // The range handlers are attached only after the initial values are written.
            m_minRange.ValueChanged += OnMinRangeValueChanged;
            m_maxRange.ValueChanged += OnMaxRangeValueChanged;
            m_selectedBeaconEntityId.ValueChanged += SelectedBeaconEntityIdOnValueChanged;
            //parse obj. builder
            if (m_deserializeBuilder != null)
            {
                if (m_deserializeBuilder.HomeTargetWaypoint != null)
                {
                    m_homeTargetWaypoint = new MyAutopilotWaypoint(m_deserializeBuilder.HomeTargetWaypoint);
                }
                if (m_deserializeBuilder.NextWanderWaypoint != null)
                {
                    m_nextWanderWaypoint = new MyAutopilotWaypoint(m_deserializeBuilder.NextWanderWaypoint);
                }
                // Only the saved position is restored, with identity rotation, so the saved
                // orientation of the target is not kept.
                m_targetMatrix = MatrixD.CreateFromTransformScale(Quaternion.Identity, m_deserializeBuilder.HomePosition, Vector3D.One);

                // Saved ranges are clamped to the same definition bounds as the defaults.
                float minRange = MathHelper.Clamp(m_deserializeBuilder.MinRange, m_componentDefinition.MinimalMinRange, m_componentDefinition.MaximalMinRange);
                m_minRange.SetLocalValue(minRange);

                float maxRange = MathHelper.Clamp(m_deserializeBuilder.MaxRange, m_componentDefinition.MinimalMaxRange, m_componentDefinition.MaximalMaxRange);
                m_maxRange.SetLocalValue(maxRange);

                m_isWanderEnabled.SetLocalValue(m_deserializeBuilder.IsWanderEnabled);

                m_selectedGpsHash.SetLocalValue(m_deserializeBuilder.SelectedGpsHashNew);
                // The newer GpsInfo field wins. A bare legacy hash is only converted on the server
                // and only when it is non-zero. Its name and position stay empty until
                // OnBlockWakeUpAfterInit looks them up.
                if (m_deserializeBuilder.SelectedGpsHashNew.HasValue)
                {
                    m_selectedGpsHash.SetLocalValue(m_deserializeBuilder.SelectedGpsHashNew);
                }
                else if (m_deserializeBuilder.SelectedGpsHash.HasValue)
                {
                    if (m_deserializeBuilder.SelectedGpsHash != 0 && MySync.IsServer) // Use this value only for conversion
                    {
                        m_newGpsInfo = new GpsInfo()
                        {
                            Hash =m_deserializeBuilder.SelectedGpsHash.Value,
                            Name = "",
                            Position = Vector3D.Zero
                        };
                    }
                }
                m_selectedBeaconEntityId.SetLocalValue(m_deserializeBuilder.SelectedBeaconEntityId);
                m_selectedGpsHash.ValueChanged += SelectedGpsHash_ValueChanged;

                // Released so that a later add to a container does not apply the same save again.
                m_deserializeBuilder = null;
                // With neither a beacon nor a GPS home saved, stale waypoints and the target are
                // discarded so nothing is flown toward them.
                if (m_selectedBeaconEntityId.Value == 0 && !HasGps())
                {
                    m_homeTargetWaypoint = null;
                    m_nextWanderWaypoint = null;
                    m_targetMatrix = MatrixD.Identity;
                }
            }

            m_minRange.ValidateRange(m_componentDefinition.MinimalMinRange, m_componentDefinition.MaximalMinRange);
            m_maxRange.ValidateRange(m_componentDefinition.MinimalMaxRange, m_componentDefinition.MaximalMaxRange);
            

            //subscribe to events
            if (Entity is MyBasicMissionBlock myBasicMissionBlock)
            {
                // Server-only hooks: active-component changes drive UpdateActiveState, the current
                // maximum range is pushed to the AI system, and the wake-up callback finishes
                // loading.
                if (MySync.IsServer)
                {
                    myBasicMissionBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer += OnActiveAiComponentChangedServer;
                    myBasicMissionBlock.CubeGrid.GridSystems.AiBlockSystem.SetFollowHomeMaxRange((float)m_maxRange);
                    myBasicMissionBlock.WakeUpAfterInit += OnBlockWakeUpAfterInit;
                }
                // These hooks run on every machine, because the HUD error text, the status text
                // and the grid tracking are needed on clients too.
                myBasicMissionBlock.Components.ComponentAdded += Components_ComponentAdded;
                myBasicMissionBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnAiBlockSystemActiveComponentChanged;
                myBasicMissionBlock.CubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
                myBasicMissionBlock.IsWorkingChanged += Block_IsWorkingChanged;
                // When the block moves to another grid, OnCubeGridChanged moves the AI-system
                // subscriptions along with it.
                myBasicMissionBlock.CubeGridChanged += OnCubeGridChanged;
            }

            //subscribe to activated changed
            if (Entity.Components.TryGet<IMyAiBlockComponent>(out var comp))
            {
                comp.OnActivatedChanged += Comp_OnActivatedChanged;
            }
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Detaches every AI-system handler from the old grid and attaches it to the block's
        /// current grid. TargetWaypointReached is only moved when it was subscribed, so the flag
        /// stays accurate.
        /// </summary>
        private void OnCubeGridChanged(IMyCubeGrid oldGrid)
        {
            if (oldGrid is MyCubeGrid cg)
            {
                cg.GridSystems.AiBlockSystem.IsActiveComponentChanged -= OnAiBlockSystemActiveComponentChanged;
                cg.GridSystems.AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
                if (MySync.IsServer)
                {
                    cg.GridSystems.AiBlockSystem.IsActiveComponentChangedServer -= OnActiveAiComponentChangedServer;

                    if (m_subscribedToAiComp)
                    {
                        cg.GridSystems.AiBlockSystem.MovementWaypointReached -= TargetWaypointReached;
                    }
                }
            }

            if (Entity as MyTerminalBlock is { } tb)
            {
                tb.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnAiBlockSystemActiveComponentChanged;
                tb.CubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
                if (MySync.IsServer)
                {
                    tb.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer += OnActiveAiComponentChangedServer;

                    if (m_subscribedToAiComp)
                    {
                        tb.CubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached += TargetWaypointReached;
                    }
                }
            }
        }

        /// <summary>
        /// A GPS home counts only when present and its hash is non-zero. For example, null gives
        /// false, Hash 0 gives false, and any other hash gives true.
        /// </summary>
        private bool HasGps()
        {
            if (m_selectedGpsHash.Value.HasValue)
            {
                return m_selectedGpsHash.Value.Value.Hash != 0;
            }

            return false;
        }

        private void Comp_OnActivatedChanged()
        {
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// When the AI component arrives, its activation is hooked and a HUD error getter is
        /// installed.
        /// </summary>
        private void Components_ComponentAdded(System.Type arg1, IMyEntityComponentBase arg2)
        {
            if (arg2 is IMyAiBlockComponent aiBlockComponent)
            {
                if (Entity as MyCubeBlock is { } block)
                {
                    aiBlockComponent.OnActivatedChanged += Comp_OnActivatedChanged;
                    // The getter returns the error line when no movement block is active or when
                    // no home is set, and an empty string otherwise. The second check assigns the
                    // same text, so at most one line results.
                    aiBlockComponent.HudErrorStringGetter = () =>
                    {
                        string errorString = "";
                        if (!block.CubeGrid.GridSystems.AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.MOVEMENT))
                        {
                            errorString = $"{Environment.NewLine}{MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString()}";
                        }

                        if (m_selectedBeaconEntityId.Value == 0 && !HasGps())
                        {
                            errorString = $"{Environment.NewLine}{MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString()}";
                        }
                        return errorString;
                    };
                }
            }
            UpdateSbForFlightBlock();
        }

        private void SelectedGpsHash_ValueChanged(SyncBase obj)
        {
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Server-side reaction to the block gaining or losing power or integrity. During combat it
        /// leaves the AI system alone. A working block resumes the behaviour, and a non-working
        /// block clears the waypoints and forced rotation.
        /// </summary>
        private void Block_IsWorkingChanged(MyCubeBlock obj)
        {
            if (MySync.IsServer && IsSelected)
            {
                if (Entity is MyCubeBlock block)
                {
                    if (!AiBlockSystem.CombatStateActive)
                    {
                        if (block.IsWorking)
                        {
                            if (Entity.Components.TryGet<IMyAiBlockComponent>(out var activeComponent))
                            {
                                ExecuteBehavior(activeComponent, AiBlockSystem);
                            }
                        }
                        else
                        {
                            AiBlockSystem.SetMovementWaypoints(null, false);
                            AiBlockSystem.SetForceRotate(null);
                        }
                    }
                }
            }
        }

        private void SelectedBeaconEntityIdOnValueChanged(SyncBase obj)
        {
            UpdateSelectedHomeEntity();
        }

        /// <summary>
        /// Rebinds the position and close handlers to the entity behind the selected beacon id. An
        /// id that resolves to an entity replaces the previous binding, and the status text is
        /// refreshed.
        /// </summary>
        private void UpdateSelectedHomeEntity()
        {
            var anyEntity = m_selectedBeaconEntityId.Value;
            var entity = MyEntities.GetEntityById(anyEntity);
            // An unknown id drops the previous home entity and its handlers.
            if (entity == null)
            {
                UnsubscribeBeaconEvents();
                m_selectedHomeEntity = null;
                return;
            }

            // Handlers are removed from the old entity only when it differs from the new one.
            if (m_selectedHomeEntity != null && m_selectedHomeEntity != entity)
            {
                m_selectedHomeEntity.PositionComp.OnPositionChanged -= OnPositionChanged;
                m_selectedHomeEntity.OnMarkForClose -= OnBeaconMarkForClose;
            }

            m_selectedHomeEntity = entity;
            m_selectedHomeEntity.PositionComp.OnPositionChanged += OnPositionChanged;
            m_selectedHomeEntity.OnMarkForClose += OnBeaconMarkForClose;

            UpdateDetailedInfo();
        }

        /// <summary>
        /// The grid position handler removes itself after scheduling a re-target, so each waypoint
        /// arrival re-arms it. Removing before adding keeps a single subscription.
        /// </summary>
        private void AiBlockSystemOnMovementWaypointReached(MyAutopilotWaypoint obj)
        {
            //occures when waypoint is triggered manually!
            if (IsSelected)
            {
                if (Entity as MyCubeBlock is { } block)
                {
                    block.CubeGrid.PositionComp.OnPositionChanged -= OnPositionChanged;
                    block.CubeGrid.PositionComp.OnPositionChanged += OnPositionChanged;
                }
            }
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Forgets a beacon home that is closing. Writing 0 to the synced id also clears the beacon
        /// selection on the other machines.
        /// </summary>
        private void OnBeaconMarkForClose(MyEntity obj)
        {
            if (m_selectedHomeEntity == null)
            {
                return;
            }

            UnsubscribeBeaconEvents();
            m_selectedHomeEntity = null;
            m_selectedBeaconEntityId.Value = 0;
        }

        /// <summary>
        /// Runs on every position update of a subscribed component but returns at once while the
        /// grid is inside the band. Once the grid is out of range, it detaches from the grid's
        /// position updates and schedules DelayedGoHome, so at most one re-target is queued per
        /// drift.
        /// </summary>
        private void OnPositionChanged(MyPositionComponentBase obj)
        {
            if (!IsOutOfHomeRange())
            {
                return;
            }
            if (Entity as MyCubeBlock is { } block)
            {
                block.CubeGrid.PositionComp.OnPositionChanged -= OnPositionChanged;
                // Scheduled relative to the current gameplay frame. For example, frame 500 plus
                // the delay of 15 gives frame 515.
                MySandboxGame.Static.Invoke(DelayedGoHome,
                    nameof(MyBasicMissionFollowHome),
                    MySession.Static.GameplayFrameCounter + DELAY_IN_FRAMES_BEFORE_GO_HOME_AGAIN);
            }
        }

        /// <summary>
        /// Removes both beacon handlers. It does nothing when no home entity is bound.
        /// </summary>
        private void UnsubscribeBeaconEvents()
        {
            if (m_selectedHomeEntity != null)
            {
                m_selectedHomeEntity.OnMarkForClose -= OnBeaconMarkForClose;
                m_selectedHomeEntity.PositionComp.OnPositionChanged -= OnPositionChanged;
            }
        }

        //on new waypoint, delayed to not spam waypoints
        private void DelayedGoHome()
        {
            if (Entity == null)
            {
                return;
            }
            if (Entity.MarkedForClose || Entity.Closed)
            {
                return;
            }
            if (IsSelected)
            {
                if (Entity is MyCubeBlock block)
                {
                    if (block.IsFunctional)
                    {
                        GoHome();
                    }
                }
            }
        }

        /// <summary>
        /// Finishes loading on the server. A converted legacy hash is looked up in the GPS store to
        /// fill in its coordinates and name, and it is dropped if no GPS with that hash exists.
        /// Then the active state is evaluated and the beacon home is bound.
        /// </summary>
        private void OnBlockWakeUpAfterInit(IMyAiBlockComponent aiBlock)
        {
            if (m_newGpsInfo.HasValue)
            {
                var tempHash = m_newGpsInfo.Value;
                MyGps gps = MySession.Static.Gpss.GetGps(tempHash.Hash);
                if (gps != null)
                {
                    tempHash.Position = gps.Coords;
                    tempHash.Name = gps.Name;
                    m_selectedGpsHash.Value = tempHash;
                }
                else
                {
                    m_selectedGpsHash.Value = null;
                }
            }

            UpdateActiveState(aiBlock);
            UpdateSelectedHomeEntity();
        }

        /// <summary>
        /// Detaches every handler from the current grid, the server-only ones included, and then
        /// releases the beacon home, so nothing keeps calling into a removed component.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            if (Entity as MyTerminalBlock is { } block)
            {
                var blockSystem = block.CubeGrid.GridSystems.AiBlockSystem;

                block.CubeGrid.PositionComp.OnPositionChanged -= OnPositionChanged;
                if (MySync.IsServer)
                {
                    blockSystem.IsActiveComponentChangedServer -= OnActiveAiComponentChangedServer;
                    blockSystem.MovementWaypointReached -= TargetWaypointReached;
                }

                blockSystem.IsActiveComponentChanged -= OnAiBlockSystemActiveComponentChanged;
                blockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
            }
            UnsubscribeBeaconEvents();
        }

        /// <summary>
        /// Turning wander on while the AI system has no waypoint starts wandering at once. Turning
        /// it off does not cancel a wander waypoint already in flight.
        /// </summary>
        private void OnIsWanderEnabledValueChanged(SyncBase obj)
        {
            var blockSystem = AiBlockSystem;
            if (blockSystem != null)
            {
                if (MySync.IsServer && IsSelected)
                {
                    if (m_isWanderEnabled.Value && blockSystem.GetMovementWaypoint() == null)
                    {
                        TryGoingToNextWanderWaypoint(blockSystem);
                    }
                }
            }
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Server-side entry point for active-component changes on the grid's AI system.
        /// </summary>
        private void OnActiveAiComponentChangedServer(IMyAiBlockComponent activeComponent)
        {
            UpdateActiveState(activeComponent);
        }

        /// <summary>
        /// On clients and the server alike, changes only refresh the status text.
        /// </summary>
        private void OnAiBlockSystemActiveComponentChanged(IMyAiBlockComponent activeComponent)
        {
            UpdateDetailedInfo();
        }

        /// <summary>
        /// Reacts only when the change concerns this block, or an activated movement block outside
        /// combat. If this block's AI component is activated, it subscribes once, re-arms position
        /// tracking, binds the home, creates a target when out of range and starts the behaviour.
        /// Otherwise the AI system's waypoints and forced rotation are cleared.
        /// </summary>
        private void UpdateActiveState(IMyAiBlockComponent activeComponent)
        {
            if (MySync.IsServer && IsSelected && AiBlockSystem != null)
            {
                if (activeComponent.Entity == Entity ||
                    (activeComponent.IsActivated &&
                    activeComponent.AiBlockType == MyAiBlockType.MOVEMENT &&
                    !AiBlockSystem.CombatStateActive))
                {
                    var location = Entity as MyCubeBlock;
                    if (Entity.Components.TryGet<IMyAiBlockComponent>(out var comp))
                    {
                        if (comp.IsActivated)
                        {
                            if (!m_subscribedToAiComp)
                            {
                                AiBlockSystem.MovementWaypointReached += TargetWaypointReached;
                                m_subscribedToAiComp = true;
                            }
                            // Remove-then-add ensures a single subscription no matter how often
                            // this runs.
                            location.PositionComp.OnPositionChanged -= OnPositionChanged;
                            location.PositionComp.OnPositionChanged += OnPositionChanged;
                            UpdateSelectedHomeEntity();
                            TryCreateTargetWaypoint();
                            ExecuteBehavior(comp, AiBlockSystem);
                            return;
                        }
                    }

                    //target selected for aiBlockSystem, but this is not an ai
                    location.PositionComp.OnPositionChanged -= OnPositionChanged;
                    UnsubscribeBeaconEvents();
                    AiBlockSystem.SetMovementWaypoints(null, false);
                    AiBlockSystem.SetForceRotate(null);
                }
            }
        }

        /// <summary>
        /// Issues commands only while the block's own AI component is activated.
        /// </summary>
        private void ExecuteBehavior(IMyAiBlockComponent activeComponent, MyAiBlockSystem aiSystem)
        {
            if (activeComponent.IsActivated)
            {
                TryGoingToNextWaypoint(aiSystem);
            }
        }

        /// <summary>
        /// A home target takes precedence over wandering. An active waypoint is moved in place to
        /// the new target matrix; otherwise the target becomes a single one-way waypoint, and any
        /// forced rotation is cleared. Nothing is sent while the block is not working or the grid
        /// is in combat.
        /// </summary>
        private void TryGoingToNextWaypoint(MyAiBlockSystem aiSystem)
        {
            if (m_homeTargetWaypoint != null)
            {
                if (Entity is MyCubeBlock block)
                {
                    if (block.IsWorking)
                    {
                        if (!block.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive)
                        {
                            //gps location is changed, update current waypoint
                            if (AiBlockSystem.HasActiveWaypoint())
                            {
                                aiSystem.UpdateMovementWaypointMatrix(m_homeTargetWaypoint.Matrix);
                            }
                            else
                            {
                                // OneWay, with resetCurrent false, flies the single waypoint once.
                                aiSystem.SetMovementFlightMode(FlightMode.OneWay);
                                aiSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint>() { m_homeTargetWaypoint }, resetCurrent: false);
                                aiSystem.SetForceRotate(null);
                            }
                        }
                    }
                }
            }
            else if (m_isWanderEnabled.Value)
            {
                TryGoingToNextWanderWaypoint(aiSystem);
            }
        }

        /// <summary>
        /// Generates a random wander point only when none is cached. The cached point survives when
        /// sending is blocked (inactive component, broken block or combat), so the next call reuses
        /// it instead of drawing a new one.
        /// </summary>
        private void TryGoingToNextWanderWaypoint(MyAiBlockSystem aiSystem)
        {
            UpdateDetailedInfo();
            m_nextWanderWaypoint = m_nextWanderWaypoint ?? GetNextWanderWaypoint();

            if (Entity.Components.TryGet<IMyAiBlockComponent>(out var comp) && comp.IsActivated)
            {
                if (Entity is MyCubeBlock block)
                {
                    if (block.IsWorking)
                    {
                        if (!aiSystem.CombatStateActive)
                        {
                            if (m_nextWanderWaypoint != null)
                            {
                                aiSystem.SetMovementFlightMode(FlightMode.OneWay);
                                aiSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint>() { m_nextWanderWaypoint }, resetCurrent: false);
                                aiSystem.SetForceRotate(null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the maximum at least 1 m above the minimum. For example, a minimum of 80 with a
        /// maximum of 60 raises the maximum to 81.
        /// </summary>
        private void OnMinRangeValueChanged(SyncBase obj)
        {
            if (m_minRange.Value > m_maxRange.Value - 1)
            {
                m_maxRange.Value = (float)m_minRange.Value + 1;
            }
        }

        /// <summary>
        /// Pushes the minimum down to keep the 1 m gap. For example, a maximum of 30 with a minimum
        /// of 50 lowers the minimum to 29. The new maximum is then forwarded to the AI system.
        /// </summary>
        private void OnMaxRangeValueChanged(SyncBase obj)
        {
            if (m_minRange.Value > m_maxRange.Value - 1)
            {
                m_minRange.Value = (float)m_maxRange.Value - 1;
            }
            if (Entity as MyCubeBlock is { } block)
            {
                block.CubeGrid.GridSystems.AiBlockSystem?.SetFollowHomeMaxRange((float)m_maxRange);
            }
        }

        /// <summary>
        /// Saves ranges, wander flag, home selection, the target position (translation only) and
        /// any pending waypoints. Null waypoints are simply left out of the builder.
        /// </summary>
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var retval = base.Serialize(copy) as MyObjectBuilder_BasicMissionFollowHome;
            //ranges
            retval.MinRange = m_minRange.Value;
            retval.MaxRange = m_maxRange.Value;
            //wander
            retval.IsWanderEnabled = m_isWanderEnabled.Value;
            //entities
            retval.SelectedGpsHashNew = m_selectedGpsHash.Value;
            retval.SelectedBeaconEntityId = m_selectedBeaconEntityId.Value;
            //waypoints
            retval.HomePosition = m_targetMatrix.Translation;
            if (m_homeTargetWaypoint != null)
            {
                retval.HomeTargetWaypoint = m_homeTargetWaypoint.GetObjectBuilder();
            }
            if (m_nextWanderWaypoint != null)
            {
                retval.NextWanderWaypoint = m_nextWanderWaypoint.GetObjectBuilder();
            }
            return retval;
        }

        /// <summary>
        /// Stores the builder only. Applying it waits for OnAddedToContainer, where the definition
        /// and sync fields are available.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializeBuilder = builder as MyObjectBuilder_BasicMissionFollowHome;
        }

        /// <summary>
        /// Always included in saves.
        /// </summary>
        public override bool IsSerialized()
        {
            return true;
        }

        #region Terrminal Controls

        /// <summary>
        /// Registers the terminal controls for block type T. Each control is visible only while
        /// this mission is selected on the block.
        /// </summary>
        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
           
            // The list merges GPS entries and beacons. Its callbacks report the current selection,
            // add synthetic entries for saved homes that are not otherwise listed, and route
            // clicks to SelectHome.
            var homeList = new MyTerminalControlGpsBeaconSelector<T>("HomeList", MySpaceTexts.FollowHome_PositionList, MySpaceTexts.FollowHome_PositionList_Tooltip, multiSelect: false, listBoxHeight: 8);
            homeList.SimpleFocusMode = true;
            homeList.HideBeaconsOfOwnGrid = true;
            homeList.SupportsMultipleSelections = false;
            homeList.SupportsMultipleBlocks = false;
            homeList.ShowCustomPositionFirst = true;
            homeList.ShowAllBeacons = true;
            homeList.GetSelectedBeaconEntityId = GetSelectedBeaconEntityId;
            homeList.GetSelectedGpsHash = GetSelectedGpsHash;
            homeList.CustomPositions = GetHomeListCustomPositions;
            homeList.GetSelectedCustomPosition = GetHomeListSelectedCustomPosition;
            homeList.ItemSelectionChanged = SelectHome;
            homeList.Visible = IsVisible;
            MyTerminalControlFactory.AddControl(homeList);

            // Sets the player's current position as a GPS home.
            var homePlayerPosition = new MyTerminalControlButton<T>("SetCurrentPositionHome", MySpaceTexts.FollowHome_SetHomePositionPlayer_Title, MySpaceTexts.FollowHome_SetHomePositionPlayer_Tooltip, b => OnSetCurrentPlayerPositionAsHome(b));
            homePlayerPosition.EnableAction();
            homePlayerPosition.Visible = b => IsVisible(b);
            MyTerminalControlFactory.AddControl(homePlayerPosition);

            // Sets the grid's position (or its active movement block's position) as a GPS home.
            var homeGridPosition = new MyTerminalControlButton<T>("SetCurrentGridPositionHome", MySpaceTexts.FollowHome_SetHomePositionGrid_Title, MySpaceTexts.FollowHome_SetHomePositionGrid_Tooltip, b => OnSetCurrentGridPositionAsHome(b));
            homeGridPosition.EnableAction();
            homeGridPosition.Visible = b => IsVisible(b);
            MyTerminalControlFactory.AddControl(homeGridPosition);

            var minRange = new MyTerminalControlSlider<T>("FollowHomeMinRange", MySpaceTexts.FollowHome_MinRange_Title, MySpaceTexts.FollowHome_MinRange_Tooltip);
            minRange.SetLimits(b => GetDefinition(b).MinimalMinRange, b => GetDefinition(b).MaximalMinRange);
            minRange.DefaultValueGetter = b => GetDefinition(b).DefaultMinRange;
            minRange.Getter = b => GetMinRange(b);
            minRange.Setter = (b, v) => SetMinRange(b, v);
            // Shown rounded to whole metres, for example 152.7 is shown as "153 m".
            minRange.Writer = (b, result) => result.AppendDecimal(GetMinRange(b), 0).Append(" m");
            minRange.Visible = b => IsVisible(b);
            // The value-changed notification fires on release; the setters themselves also delay
            // the server event until the mouse is released.
            minRange.InvokeValueChangedOnRelease = true;
            minRange.EnableActions(step: 0.05f);
            MyTerminalControlFactory.AddControl(minRange);

            var maxRange = new MyTerminalControlSlider<T>("FollowHomeMaxRange", MySpaceTexts.FollowHome_MaxRange_Title, MySpaceTexts.FollowHome_MaxRange_Tooltip);
            maxRange.SetLimits(b => GetDefinition(b).MinimalMaxRange, b => GetDefinition(b).MaximalMaxRange);
            maxRange.DefaultValueGetter = b => GetDefinition(b).DefaultMaxRange;
            maxRange.Getter = b => GetMaxRange(b);
            maxRange.Setter = (b, v) => SetMaxRange(b, v);
            maxRange.Writer = (b, result) => result.AppendDecimal(GetMaxRange(b), 0).Append(" m");
            maxRange.Visible = b => IsVisible(b);
            maxRange.InvokeValueChangedOnRelease = true;
            maxRange.EnableActions(step: 0.05f);
            MyTerminalControlFactory.AddControl(maxRange);

            var wander = new MyTerminalControlCheckbox<T>("Wander", MySpaceTexts.FollowHome_Wander_Title, MySpaceTexts.FollowHome_Wander_Tooltip);
            wander.Getter = b => GetIsWanderEnabled(b);
            wander.Setter = (b, v) => SetIsWanderEnabled(b, v);
            wander.Visible = b => IsVisible(b);
            wander.EnableAction();
            MyTerminalControlFactory.AddControl(wander);
        }

        #endregion

        /// <summary>
        /// Only accepts an entity that is a beacon. The GPS home is cleared first so only one kind
        /// of home is active, and the target is then recomputed locally.
        /// </summary>
        public void GoHome(long entityId)
        {
            if (MyEntities.TryGetEntityById(entityId, out var entity) && entity is IMyBeacon)
            {
                m_selectedGpsHash.Value = null;
                m_selectedBeaconEntityId.Value = entityId;
                GoHome();
            }
        }

        /// <summary>
        /// A null GPS is ignored. Hash, name and coordinates are copied, so the home keeps working
        /// even if that GPS entry later changes.
        /// </summary>
        public void GoHome(IMyGps gps)
        {
            if (gps == null)
            {
                return;
            }

            m_selectedBeaconEntityId.Value = 0;
            m_selectedGpsHash.Value = new GpsInfo()
            {
                Hash = gps.Hash,
                Name = gps.Name,
                Position = gps.Coords
            };
            GoHome();
        }
        #region Static Control Methods

        /// <summary>
        /// Returns 0 when the block lacks this component.
        /// </summary>
        private static long GetSelectedBeaconEntityId<T>(T b) where T : IMyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var home))
            {
                return home.m_selectedBeaconEntityId;
            }

            return 0;
        }

        /// <summary>
        /// Prefers the hash of the matching GPS in the local player's list and falls back to the
        /// stored hash. It returns 0 when there is no component or no GPS home.
        /// </summary>
        private static int GetSelectedGpsHash<T>(T b) where T : IMyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var home))
            {
                GpsInfo? selectedGpsHash = home.m_selectedGpsHash.Value;
                if (selectedGpsHash != null)
                {
                    var gps = MySession.Static.Gpss.GetGps(MySession.Static.LocalPlayerId, selectedGpsHash.Value.Hash);
                    if (gps == null)
                    {
                        return selectedGpsHash.Value.Hash;
                    }
                    return gps.Hash;
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds list entries for homes that the regular items would not show. One is a saved GPS
        /// whose coordinates match none of the local player's GPS entries; its user data is the
        /// stored GpsInfo. The other is a beacon id that is absent from the items; its user data is
        /// null. Returns null rather than an empty list when nothing is added.
        /// </summary>
        private static List<Tuple<string, object>> GetHomeListCustomPositions<T>(T b, List<Tuple<string, object>> items)
            where T : IMyTerminalBlock
        {
            if (!b.Components.TryGet<MyBasicMissionFollowHome>(out var home))
            {
                return null;
            }

            GpsInfo? selectedGpsHash = home.m_selectedGpsHash.Value;
            var list = new List<Tuple<string, object>>();
            if (selectedGpsHash != null) //add gps with custom name
            {
                List<IMyGps> copiedGpsList = new List<IMyGps>();
                MySession.Static.Gpss.GetGpsList(MySession.Static.LocalPlayerId, copiedGpsList);
                bool gpsWithHashHasBeenFound = false;
                foreach (var gps in copiedGpsList)
                {
                    // Matching is by exact coordinates, not by hash.
                    if (selectedGpsHash.Value.Position == gps.Coords)
                    {
                        gpsWithHashHasBeenFound = true;
                    }
                }

                if (!gpsWithHashHasBeenFound)
                {
                    list.Add(new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_SavedGps) + selectedGpsHash.Value.Name, selectedGpsHash.Value));
                }
            }
            if (home.m_selectedBeaconEntityId.Value != 0)
            {
                bool beaconFound = false;
                foreach (var tuple in items)
                {
                    if (tuple.Item2 is MyDataBroadcaster { } beacon &&
                        beacon.Entity.EntityId == home.m_selectedBeaconEntityId.Value)
                    {
                        beaconFound = true;
                        break;
                    }
                }

                if (!beaconFound)
                {
                    // The null user data makes SelectHome return early if this entry is clicked.
                    list.Add(new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.DisplayName_DefensiveBasicMission_SavedBeacon), null));
                }
            }

            if (list.Count != 0)
            {
                return list;
            }

            return null;
        }

        /// <summary>
        /// Returns the synthetic entry to highlight when the saved GPS matches none of the local
        /// player's GPS coordinates, and null otherwise.
        /// </summary>
        private static Tuple<string, object> GetHomeListSelectedCustomPosition<T>(T b) where T : IMyTerminalBlock
        {
            if (!b.Components.TryGet<MyBasicMissionFollowHome>(out var home))
            {
                return null;
            }

            GpsInfo? selectedGpsHash = home.m_selectedGpsHash.Value;
            if (selectedGpsHash != null) //add gps with custom name
            {
                var copiedGpsList = new List<IMyGps>();
                MySession.Static.Gpss.GetGpsList(MySession.Static.LocalPlayerId, copiedGpsList);
                bool gpsWithHashHasBeenFound = false;
                foreach (var gps in copiedGpsList)
                {
                    if (selectedGpsHash.Value.Position == gps.Coords)
                    {
                        gpsWithHashHasBeenFound = true;
                    }
                }

                if (!gpsWithHashHasBeenFound)
                {
                    return new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.BasicMissionBlock_SavedGps) + selectedGpsHash.Value.Name, selectedGpsHash.Value);
                }
            }

            return null;
        }

        /// <summary>
        /// Falls back to a fresh default definition, so slider limits and defaults always have a
        /// source.
        /// </summary>
        private static MyBasicMissionFollowHomeDefinition GetDefinition<T>(T b) where T : IMyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                return component.m_componentDefinition;
            }

            return new MyBasicMissionFollowHomeDefinition();
        }

        private static void SetIsWanderEnabled<T>(T b, bool newValue) where T : IMyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                component.Wander = newValue;
            }
        }

        private static bool GetIsWanderEnabled<T>(T b) where T : IMyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                return component.Wander;
            }

            return false;
        }

        /// <summary>
        /// Runs on the client that edits the slider and does nothing when not selected. For
        /// example, with a minimum of 50 and a maximum of 100, a new maximum of 40 first calls
        /// SetMinRange(39) (39 is not above 100 − 1, so it just sets it) and then sets the maximum
        /// to 40. The server event is sent only once the mouse is released and no left/right key or
        /// GUI control is held, so dragging does not flood the network.
        /// </summary>
        private static void SetMaxRange<T>(T b, float newValue) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                if (!component.IsSelected)
                {
                    return;
                }
                if ((float)component.m_minRange > newValue - 1)
                {
                    SetMinRange(b, (float)newValue - 1);
                }
                component.m_maxRange.Value = newValue;

                if (MyInput.Static.IsLeftMouseReleased() &&
                    !MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.MOVE_LEFT, checkMouse: false, checkGameController: false) &&
                    !MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.MOVE_RIGHT, checkMouse: false, checkGameController: false) &&
                    !MyInput.Static.IsKeyPress(MyKeys.Left) && !MyInput.Static.IsKeyPress(MyKeys.Right))
                {
                    MyMultiplayer.RaiseEvent(component, x => x.SetNewHomeMinMaxRange, component.m_minRange.Value, component.m_maxRange.Value);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the block lacks this component.
        /// </summary>
        private static float GetMaxRange<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                return component.m_maxRange;
            }

            return 0;
        }

        /// <summary>
        /// Mirror of SetMaxRange. For example, with a minimum of 50 and a maximum of 100, a new
        /// minimum of 120 first calls SetMaxRange(121) (50 is not above 120, so it just sets it)
        /// and then sets the minimum to 120.
        /// </summary>
        private static void SetMinRange<T>(T b, float newValue) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                if (!component.IsSelected)
                {
                    return;
                }
                if (newValue > (float)component.m_maxRange - 1)
                {
                    SetMaxRange(b, newValue + 1);
                }
                component.m_minRange.Value = newValue;

                if (MyInput.Static.IsLeftMouseReleased() &&
                    !MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.MOVE_LEFT, checkMouse: false, checkGameController: false) &&
                    !MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.MOVE_RIGHT, checkMouse: false, checkGameController: false) &&
                    !MyInput.Static.IsKeyPress(MyKeys.Left) && !MyInput.Static.IsKeyPress(MyKeys.Right))
                {
                    MyMultiplayer.RaiseEvent(component, x => x.SetNewHomeMinMaxRange, component.m_minRange.Value, component.m_maxRange.Value);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the block lacks this component.
        /// </summary>
        private static float GetMinRange<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var component))
            {
                return component.m_minRange;
            }

            return 0;
        }

        /// <summary>
        /// Forwards the list selection to the instance method of the block's component.
        /// </summary>
        private static void SelectHome<T>(T block, List<MyGuiControlListbox.Item> selection) where T : MyTerminalBlock
        {
            if (block.Components.TryGet<MyBasicMissionFollowHome>(out var position))
            {
                position.SelectHome(block, selection);
            }
        }
        #endregion

        /// <summary>
        /// A bound beacon entity takes precedence and supplies its full world matrix. A GPS home
        /// gives a translation-only matrix, and no home gives null.
        /// </summary>
        private MatrixD? GetHomeMatrix()
        {
            if (m_selectedHomeEntity != null)
            {
                return m_selectedHomeEntity.WorldMatrix;
            }
            else if (HasGps())
            {
                return MatrixD.CreateFromTransformScale(Quaternion.Identity, m_selectedGpsHash.Value.Value.Position, Vector3D.One);
            }

            return null;
        }

        /// <summary>
        /// With sync, the SetHome event is sent to the server and broadcast from there; without it,
        /// SetHome runs only on this machine.
        /// </summary>
        private void GoHome(bool sync = false)
        {
            if (sync)
            {
                MyMultiplayer.RaiseEvent(this, x => x.SetHome);
                return;
            }
            SetHome();
        }

        /// <summary>
        /// Squared distances avoid a square root. With a minimum of 50 and a maximum of 200: a
        /// distance of 30 gives 900 &lt; 2500, so out; 100 gives 10000, inside; 250 gives 62500
        /// &gt; 40000, so out. It returns false when there is no home or the entity is not a cube
        /// block.
        /// </summary>
        private bool IsOutOfHomeRange()
        {
            MatrixD? homeMatrix = GetHomeMatrix();
            MyCubeBlock location = Entity as MyCubeBlock;
            if (!homeMatrix.HasValue || location == null)
            {
                return false;
            }

            Vector3D currentPosition;
            //quick fix to disable Wander behavior commanded over waypoints other than destination waypoint (eg. "Wait" and "Approach and Stop" advanced behaviors).
            //Previously code was using location.PositionComp.WorldMatrix which resulted in block never reaching its wander destination and was stuck inside WaitData in perpetuity.
            if (AiBlockSystem.HasActiveWaypoint() && m_homeTargetWaypoint != null)
            {
                currentPosition = m_homeTargetWaypoint.Matrix.Translation;
            }
            else
            {
                // Falls back to the block's own position when the AI system reports no reference
                // position.
                currentPosition = AiBlockSystem.GetReferencePosition() ?? location.WorldMatrix.Translation;
            }

            var distSq = (homeMatrix.Value.Translation - currentPosition).LengthSquared();
            return m_minRange.Value * m_minRange.Value > distSq || distSq > m_maxRange.Value * m_maxRange.Value;
        }

        /// <summary>
        /// Handles a click in the home list. A GPS entry or a saved GpsInfo entry selects a GPS
        /// home and clears the beacon; an open beacon selects the beacon and clears the GPS. Null
        /// user data returns before anything changes. After a selection, the server is asked to
        /// recompute the target and the terminal is refreshed.
        /// </summary>
        private void SelectHome(MyTerminalBlock block, List<MyGuiControlListbox.Item> selection)
        {
            if (selection.Count > 0)
            {
                var data = selection[0].UserData;
                if (data == null)
                {
                    return;
                }

                if (selection[0].UserData is IMyGps gps)
                {
                    m_selectedBeaconEntityId.Value = 0;
                    m_selectedGpsHash.Value = new GpsInfo()
                    {
                        Hash = gps.Hash,
                        Name = gps.Name,
                        Position = gps.Coords
                    };
                }
                else if (selection[0].UserData is MyDataBroadcaster beacon && !beacon.Closed)
                {
                    m_selectedGpsHash.Value = null;
                    m_selectedBeaconEntityId.Value = beacon.AntennaEntityId;
                }
                else if (selection[0].UserData is GpsInfo gpsInfo)
                {
                    m_selectedGpsHash.Value = gpsInfo;
                    m_selectedBeaconEntityId.Value = 0;
                }

                GoHome(true);
                block.RaisePropertiesChanged();
            }
            UpdateDetailedInfo();
        }

        /// <summary>
        /// Picks a point inside the band around home. Under gravity, a planet search returns a
        /// clear spot above the surface between the minimum and maximum range, at a random start
        /// angle when random is set, with a broader fallback search. In space, the non-random
        /// target lies on the line from home toward the grid at the mid radius. For example, with a
        /// minimum of 50, a maximum of 150, home at the origin and the grid at (300,0,0), the
        /// target is (100,0,0).
        /// </summary>
        private MatrixD? GenerateTargetMatrix(bool random)
        {
            if (AiBlockSystem == null)
            {
                return null;
            }

            var homePosition = GetHomeMatrix();
            if (homePosition == null)
            {
                return null;
            }

            var currentPosition = AiBlockSystem.GetReferencePosition() ?? Entity.PositionComp.GetPosition();
            var outDirection = Vector3D.Normalize(currentPosition - homePosition.Value.Translation);

            var gravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(homePosition.Value.Translation);

            float minRange = m_minRange.Value;
            float maxRange = m_maxRange.Value;

            //gravity settle point on planet
            if (gravity != Vector3.Zero)
            {
                var thisGrid = (Entity as MyCubeBlock).CubeGrid;
                float gridBoundingRadius = (float)thisGrid.PositionComp.WorldVolume.Radius;
                // Physically connected grids, including this one, are excluded from the placement
                // test so the ship does not count as its own obstacle.
                var connectedGrids = thisGrid.GetConnectedGrids(GridLinkTypeEnum.Physical);
                double angle = random ? MyRandom.Instance.NextDouble() * (Math.PI * 2) : 0;
                Vector3D? targetPosition = MyPlanets.Static.GetPointOnPlanetAboveSurfaceInSphere(currentPosition, homePosition.Value.Translation, minRange, maxRange, 0f, true,
                      12,
                      4,
                      (float)angle,
                      AiBlockSystem.MovementBlockMinHeightAboveTerrain,
                      40,
                      (Vector3D pos) =>
                      {
                          var testSpaceResult = MyEntities.TestPlaceInSpace(pos, gridBoundingRadius,
                              (testEntity) =>
                              {
                                  foreach (var grid in connectedGrids)
                                  {
                                      if (grid == testEntity)
                                      {
                                          return true;
                                      }
                                  }
                                  return false;
                              }, true);

                          return testSpaceResult.HasValue;
                      });

                // Without a result from the sphere search, a wider search around the home is
                // tried.
                if (!targetPosition.HasValue)  // If no result -> no correction
                {
                    targetPosition = MyPlanets.Static.GetAnyOnPlanetAboveSurface(gravity, homePosition.Value.Translation, minRange, maxRange,
                                     minHeightAboveTerrain: AiBlockSystem.MovementBlockMinHeightAboveTerrain,
                                     testPlaceInSpaceCheck: (Vector3D pos) =>
                                         {
                                             var testSpaceResult = MyEntities.TestPlaceInSpace(pos, gridBoundingRadius,
                                                 (testEntity) =>
                                                 {
                                                     foreach (var grid in connectedGrids)
                                                     {
                                                         if (grid == testEntity)
                                                         {
                                                             return true;
                                                         }
                                                     }
                                                     return false;
                                                 }, true);

                                             return testSpaceResult.HasValue;
                                         });
                }
                if (!targetPosition.HasValue)  // If no result throw away this attempt
                {
                    return null;
                }
                else
                {
                    // Planet targets carry identity rotation.
                    return MatrixD.CreateFromTransformScale(Quaternion.Identity, targetPosition.Value, Vector3D.One);
                }
            }
            else
            {
                Vector3D? desiredPosition = null;
                if (!random)
                {
                    // Random targets leave this null, so GetAvailableSpace starts from a random
                    // point on the mid-radius sphere.
                    desiredPosition = homePosition.Value.Translation + outDirection * (minRange + maxRange) / 2;
                }
                var availablePosition = GetAvailableSpace(
                    (Entity as MyCubeBlock).CubeGrid,
                    homePosition.Value.Translation,
                    desiredPosition,
                    (minRange + maxRange) / 2f);

                if (!availablePosition.HasValue)
                {
                    return null;
                }
                // Space targets keep the home's orientation, which for a beacon is its world
                // rotation, and only move the translation.
                MatrixD spaceTarget = homePosition.Value;
                spaceTarget.Translation = availablePosition.Value;
                return spaceTarget;
            }
        }

        /// <summary>
        /// Tries the first candidate, then random points from a sphere of the given radius around
        /// the follow position, for up to maxAttempts tests. It returns the first position that
        /// TestPlaceInSpace accepts, or null. The filter returns true for every non-voxel entity
        /// and for the grid's own connected grids.
        /// </summary>
        private static Vector3D? GetAvailableSpace(MyCubeGrid grid, Vector3D followPosition, Vector3D? firstTryPosition, float radius, int maxAttempts = 20)
        {
            var excludedEntitiesBuffer = new List<IMyEntity>();
            grid.GetConnectedGrids(GridLinkTypeEnum.Physical, x => excludedEntitiesBuffer.Add(x));

            float gridBoundingRadius = (float)grid.PositionComp.WorldVolume.Radius;
            var sameVolume = new BoundingSphereD(followPosition, radius);
            var targetPosition = firstTryPosition ?? sameVolume.RandomToUniformPointOnSphere(MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble());
            for (int i = 0; i < maxAttempts; i++)
            {
                var testSpaceResult = MyEntities.TestPlaceInSpace(
                    targetPosition,
                    gridBoundingRadius,
                    testEntity => !(testEntity is MyVoxelBase) || excludedEntitiesBuffer.Contains(testEntity),
                    true);

                // The next candidate is drawn before the result is checked, but it is only used if
                // this attempt fails.
                targetPosition = sameVolume.RandomToUniformPointOnSphere(MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble());
                if (testSpaceResult.HasValue)
                {
                    return testSpaceResult;
                }
            }

            return null;
        }

        /// <summary>
        /// Only creates a target when the grid is outside the band, using the deterministic
        /// mid-radius point. A GPS home yields a position-only waypoint. A beacon home's waypoint
        /// carries the beacon's orientation and forces that rotation. It returns whether a new
        /// target was stored.
        /// </summary>
        private bool TryCreateTargetWaypoint()
        {
            if (!IsOutOfHomeRange())
            {
                return false;
            }
            var newGenPosition = GenerateTargetMatrix(random: false);
            if (!newGenPosition.HasValue)
            {
                return false;
            }
            m_targetMatrix = newGenPosition.Value;
            if (HasGps())
            {
                m_homeTargetWaypoint = new MyAutopilotWaypoint(m_targetMatrix.Translation, "Home");
            }
            else
            {
                //Entity is not-transformable beacon, need to specify waypoint rotation explicitly
                m_homeTargetWaypoint = new MyAutopilotWaypoint(m_targetMatrix, "Home") { ForceRotation = true };
            }
            return true;
        }

        #region Network Methods

        /// <summary>
        /// Runs on the server after access and ownership validation and is broadcast to clients.
        /// The target is cleared first, so if no new one is created, TryGoingToNextWaypoint falls
        /// back to wandering.
        /// </summary>
        [Reliable]
        [Server(ValidationType.Access | ValidationType.Ownership)]
        [Broadcast]
        private void SetHome()
        {
            m_homeTargetWaypoint = null;
            if (!IsSelected)
            {
                return;
            }
            if (MyUtils.MainThread != Thread.CurrentThread) // This code was previously running on MainThread but after changing to RCM architecture
                                                            // it is triggered by FirstPersonView if player is in seat. FPV does not return result (works around state machine)
                                                            // inside APC and Waypoint null-reference exception is thrown there. This fixes null reference exception and also waypoints.
            {
                MySandboxGame.Static.Invoke(delegate { SetHome(); }, nameof(MyBasicMissionFollowHome) + ":SetHome"); // No frame delay so it never pushes through behavior and occurs before FPV
                return;
            }

            // Only a newly created target is sent, and only outside combat with an activated
            // component.
            if (TryCreateTargetWaypoint())
            {
                if (Entity.Components.TryGet<IMyAiBlockComponent>(out var comp))
                {
                    //gps location is changed, update current waypoint
                    if (!AiBlockSystem.CombatStateActive && comp.IsActivated)
                    {
                        ExecuteBehavior(comp, AiBlockSystem);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the server after access and ownership validation. The maximum is written before
        /// the minimum, so the minimum handler compares against the new maximum. Then the target is
        /// recomputed through a synced SetHome.
        /// </summary>
        [Reliable]
        [Server(ValidationType.Access | ValidationType.Ownership)]
        private void SetNewHomeMinMaxRange(float minRange, float maxRange)
        {
            m_maxRange.Value = maxRange;
            m_minRange.Value = minRange;
            GoHome(true);
        }
        #endregion Network Methods
        #region Waypoint Methods

        /// <summary>
        /// True only when this block is the grid's active BASIC AI component and no activated
        /// DEFENSIVE component has an attack pattern that currently has an enemy. The enemy check
        /// returns false as soon as it finds one.
        /// </summary>
        private bool HasPriorityInSettingWaypoints()
        {
            bool result = false;
            var aiBlockSystem = AiBlockSystem;
            if (IsSelected && aiBlockSystem != null)
            {
                // Check if the ai block that wants to use this is active, all write commands have to pass through the same check anyway
                var activeComponent = aiBlockSystem.GetActiveAiComponent(MyAiBlockType.BASIC);
                if (activeComponent != null && activeComponent.Entity.EntityId == Entity.EntityId)
                {
                    result = true;
                    var activeDefensiveComponent = aiBlockSystem.GetActiveAiComponent(MyAiBlockType.DEFENSIVE);
                    if (activeDefensiveComponent != null && activeDefensiveComponent.IsActivated)
                    {
                        foreach (var defensiveComponent in activeDefensiveComponent.Entity.Components)
                        {
                            if (defensiveComponent is IMyAttackPatternComponent attackComponent && attackComponent.HasEnemy)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// When the grid arrives somewhere and this mission has priority, wandering drops the
        /// reached point and picks a fresh one. Without wandering, the grid is rotated to the
        /// target orientation if its up axis is off by more than the threshold.
        /// </summary>
        private void TargetWaypointReached(MyAutopilotWaypoint waypoint)
        {
            if (!HasPriorityInSettingWaypoints())
            {
                return;
            }
            var blockSystem = AiBlockSystem;
            if (blockSystem != null)
            {
                if (m_isWanderEnabled.Value)
                {
                    m_nextWanderWaypoint = null;
                    TryGoingToNextWanderWaypoint(blockSystem);
                }
                else
                {
                    if (!CheckUpAxisIsAligned())
                    {
                        SetForcedRotation();
                    }
                }
            }
        }

        /// <summary>
        /// Angle between the block's up axis and the target's up axis. The clamp keeps Acos defined
        /// when rounding pushes the dot product slightly past ±1, such as 1.0000000002.
        /// </summary>
        private bool CheckUpAxisIsAligned()
        {
            var dot = Vector3D.Dot(Entity.PositionComp.GetOrientation().Up, m_targetMatrix.Up);
            return Math.Acos(MathHelper.Clamp(dot, -1.0, 1.0)) < MIN_FOLLOW_UP_AXIS_ANGLE_DELTA;
        }

        /// <summary>
        /// Requests rotation to the stored target's forward and up axes, but only while the block
        /// works and the grid is not in combat.
        /// </summary>
        private void SetForcedRotation()
        {
            var blockSystem = (Entity as MyTerminalBlock)?.CubeGrid.GridSystems.AiBlockSystem;
            if (blockSystem != null)
            {
                if (Entity as MyCubeBlock is { } block)
                {
                    if (block.IsWorking && !blockSystem.CombatStateActive)
                    {
                        QuaternionD q = QuaternionD.CreateFromForwardUp(m_targetMatrix.Forward, m_targetMatrix.Up);
                        blockSystem.SetForceRotate(q);
                    }
                }
            }
        }

        /// <summary>
        /// A random target inside the band, as a position-only waypoint. It returns null when no
        /// placement succeeds.
        /// </summary>
        private MyAutopilotWaypoint GetNextWanderWaypoint()
        {
            var generateTarget = GenerateTargetMatrix(random: true);
            if (!generateTarget.HasValue)
            {
                return null;
            }
            return new MyAutopilotWaypoint(generateTarget.Value.Translation, "Wander");
        }

        #endregion Waypoint Methods
        #region Terminal Control Handlers

        /// <summary>
        /// Shared visibility rule for all controls: the block has this component and the mission is
        /// selected.
        /// </summary>
        private static bool IsVisible<T>(T b) where T : MyTerminalBlock
        {
            return b.Components.TryGet<MyBasicMissionFollowHome>(out var comp) && comp.IsSelected;
        }

        private static void OnSetCurrentPlayerPositionAsHome<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var comp))
            {
                comp.SetHomePosition(false);
            }
        }

        private static void OnSetCurrentGridPositionAsHome<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowHome>(out var comp))
            {
                comp.SetHomePosition(true);
            }
        }

        /// <summary>
        /// Creates a GPS home from either the grid's position or a player's position. The player is
        /// the local one when the call is local, runs on a client or runs without multiplayer;
        /// otherwise it comes from the event sender. Grid mode uses the active movement block's
        /// position, else the grid origin, named after the grid or "Home". Player mode needs a
        /// resolved player. Only the derived GpsInfo is stored, and the target is then recomputed
        /// locally.
        /// </summary>
        private void SetHomePosition(bool useBlockPosition)
        {
            if (!IsSelected)
            {
                return;
            }
            long identityId = 0;
            MyPlayer player = null;
            MyEventContext current = MyEventContext.Current;
            if (current.IsLocallyInvoked || !MySync.IsServer || MyMultiplayer.Static == null)
            {
                identityId = MySession.Static.LocalPlayerId;
                player = MySession.Static.LocalHumanPlayer;
            }
            else
            {
                identityId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
                MySession.Static.Players.TryGetPlayerBySteamId(MyEventContext.Current.Sender.Value, out player);
            }
            StringBuilder gpsName = new StringBuilder();
            Vector3D coords;
            if (useBlockPosition)
            {
                IMyAiBlockComponent component = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.MOVEMENT);
                if (component != null)
                {
                    coords = component.Entity.WorldMatrix.Translation;
                }
                else
                {
                    MyCubeGrid cubeGrid = (Entity as MyTerminalBlock)?.CubeGrid;
                    if (cubeGrid == null)
                    {
                        return;
                    }
                    coords = cubeGrid.PositionComp.WorldMatrix.Translation;
                }
                string name = (Entity as MyTerminalBlock)?.CubeGrid?.DisplayName;
                if (string.IsNullOrEmpty(name))
                {
                    name = "Home";
                }
                gpsName.Append(name);
            }
            else
            {
                if (player == null)
                {
                    return;
                }
                MySession.Static.Gpss.GetNameForNewCurrent(gpsName, identityId, player.DisplayName);
                coords = player.GetPosition();
            }
            // Coordinates are rounded to two decimals, for example 123.456789 becomes 123.46, and
            // the hash is then computed from the rounded GPS.
            coords.X = Math.Round(coords.X, 2);
            coords.Y = Math.Round(coords.Y, 2);
            coords.Z = Math.Round(coords.Z, 2);
            MyGps gps = new MyGps();
            gps.Name = gpsName.ToString();
            gps.Description = MyTexts.Get(MySpaceTexts.TerminalTab_GPS_NewFromCurrent_Desc).ToString();
            gps.Coords = coords;
            gps.ShowOnHud = true;
            gps.DiscardAt = null;

            m_selectedGpsHash.Value = new GpsInfo()
            {
                Name = gps.Name,
                Hash = gps.CalculateHash(),
                Position = gps.Coords,
            };

            GoHome();
            UpdateDetailedInfo();
        }

        /// <summary>
        /// Rebuilds the status text, which shows a "home not set" line when neither a beacon nor a
        /// GPS home is selected. The block is marked dirty and refreshed unless its DetailedInfo is
        /// this same builder instance.
        /// </summary>
        private void UpdateDetailedInfo()
        {
            if (Entity as MyTerminalBlock is { } block)
            {
                DetailedInfo.Clear();
                if (m_selectedBeaconEntityId.Value == 0 && !HasGps())
                {
                    DetailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.FollowHome_HomeNotSet));
                    DetailedInfo.Append("\n");
                }

                if (block.DetailedInfo != DetailedInfo)
                {
                    block.SetDetailedInfoDirty();
                    block.RaisePropertiesChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds no controls; CreateTerminalControls registers all of them.
        /// </summary>
        public void CreateTerminalInterfaceControls<T>()
            where T : IMyTerminalBlock
        {
        }
    }
}
