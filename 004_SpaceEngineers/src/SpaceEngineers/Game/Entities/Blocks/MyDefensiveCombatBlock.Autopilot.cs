/*
 * Runs the defensive combat block's behavior on its grid. It searches for enemies on a countdown.
 * When a flee trigger fires, it drives the grid's movement AI either to a chosen GPS, beacon or
 * custom point, or along generated waypoints leading away from the enemy. Init restores settings
 * and wires sync-value and component events, and the first UpdateOnceBeforeFrame finishes setup
 * against the grid's AI system. UpdateBeforeSimulation10 then drives searching, countdown
 * broadcasts and repeated flee-away waypoint generation. Flee state is held in m_fleeWaypoint:
 * Flee sets it, and ClearAiBlockSettings, StopFlee and the AI system's waypoint events clear it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.AI;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.Entities.Blocks
{
    public partial class MyDefensiveCombatBlock
    {
        /// <summary>
        /// Casts the block's definition to the defensive type. The min/max limits for flee
        /// distance, evasive angle and interval, waypoint zone size, and the default search
        /// interval all come from it.
        /// </summary>
        public MyDefensiveCombatBlockDefinition BlockDefinition => (MyDefensiveCombatBlockDefinition)base.BlockDefinition; 
        
        /// <summary>
        /// Restores saved settings from the object builder, clamps each ranged sync value to the
        /// definition's limits and hooks the change handlers. Setup that works on the grid's AI
        /// system is put off to the first UpdateOnceBeforeFrame through m_firstFrameInitNeeded.
        /// </summary>
        public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
        {
            AiBlockSystem.IsActiveComponentChanged += OnActiveAiComponentChanged;
            if (Sync.IsServer)
            {
                // Only the server asks for the 10-frame tick and the one-off next-frame update, so
                // searching and the deferred first-frame setup run there.
                NeedsUpdate |= MyEntityUpdateEnum.EACH_10TH_FRAME | MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
            }
            base.Init(objectBuilder, cubeGrid);

            MyObjectBuilder_DefensiveCombatBlock builder = (MyObjectBuilder_DefensiveCombatBlock)objectBuilder;

            m_lastScan = MySandboxGame.TotalGamePlayTimeInMilliseconds;

            m_waypointActionsToolbar = new MyToolbar(MyToolbarType.ButtonPanel, 2, 10);
            // Actions bound on this toolbar are fired by TriggerToolbar: slot 0 when an enemy is
            // found, slot 1 when it is lost.
            m_waypointActionsToolbar.Init(builder.Toolbar, this, false);

            EnabledChanged += OnEnabledChanged;

            m_fleeDistance.Value = builder.FleeDistance;
            m_fleeDistance.ValidateRange(BlockDefinition.FleeDistanceMin, BlockDefinition.FleeDistanceMax);
            m_evasiveManeuvers.Value = builder.EvasiveManeuvers;
            m_evasiveManeuvers.ValueChanged += OnEvasiveManeuversChanged;
            m_evasiveManeuverAngle.Value = builder.EvasiveManeuverAngle;
            m_evasiveManeuverAngle.ValidateRange(BlockDefinition.EvasiveManeuverAngleMin, BlockDefinition.EvasiveManeuverAngleMax);
            m_evasiveManeuverIntervalRange.Value = builder.EvasiveManeuverIntervalRange;
            m_evasiveManeuverIntervalRange.ValidateRange(BlockDefinition.EvasiveManeuverIntervalRangeMin, BlockDefinition.EvasiveManeuverIntervalRangeMax);
            m_fleeMode.Value = builder.FleeMode;
            
            m_prevToolbarState = builder.PrevToolbarState;
            m_customFleeCoordinates.Value = builder.CustomFleeCoordinates;
            m_useCustomFleeCoordinates.Value = builder.UseCustomFleeCoordinates;
            m_fleeTrigger.Value = builder.FleeTrigger;
            m_selectedBeaconEntityId.Value = builder.SelectedBeaconEntityId;
            
            // Saves with SelectedGpsHashNew carry the full GPS info and are used directly. Older
            // saves carry only a hash, so on the server the name and position are looked up from
            // the session's GPS list in UpdateOnceBeforeFrame. A hash of 0 is treated as no
            // selection.
            if (builder.SelectedGpsHashNew.HasValue)
            {
                m_selectedGpsHash.SetLocalValue(builder.SelectedGpsHashNew);                               
            }
            else if (builder.SelectedGpsHash.HasValue)
            {
                if (builder.SelectedGpsHash != 0 && Sync.IsServer)
                {
                    m_newGpsInfo = new GpsInfo()
                    {
                        Hash = builder.SelectedGpsHash.Value,
                        Name = "",
                        Position = Vector3D.Zero
                    };
                    NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
                }
            }

            m_previousWpZoneSize = builder.WaypointZoneSize;
            m_waypointZoneSize.Value = builder.WaypointZoneSize;
            m_waypointZoneSize.ValidateRange((float)BlockDefinition.WaypointReachedZoneSizeMin, (float)BlockDefinition.WaypointReachedZoneSizeMax);
            m_waypointZoneSize.ValueChanged += WaypointZoneSizeOnValueChanged;

            if (builder.FleeWaypoint != null)
                m_fleeWaypoint = new MyAutopilotWaypoint(builder.FleeWaypoint);

            // TargetChanged from the search component drives fleeing and the toolbar.
            // ForceSearchRequired schedules a search for the next frame.
            m_searchEnemyComponent = Components.Get<MySearchEnemyComponent>();
            m_searchEnemyComponent.TargetChanged += OnTargetChanged;
            m_searchEnemyComponent.ForceSearchRequired += OnForceSearchRequired;
            m_powerComponent = Components.Get<MyAiBlockPowerComponent>();
            m_lockTarget.Value = builder.LockTarget;
            m_lockTarget.ValueChanged += OnLockTargetValueChanged;
            // Called once by hand so the lock setting is applied, but it returns at once while
            // m_firstFrameInitNeeded is true. The first frame sets CanLockTargets directly
            // instead.
            OnLockTargetValueChanged(m_lockTarget);
            m_fleeTrigger.ValueChanged += FleeTriggerOnValueChanged;
            m_selectedGpsHash.ValueChanged += OnFleeCoordinatesChanged;
            m_selectedBeaconEntityId.ValueChanged += OnFleeCoordinatesChanged;
            // Working-state changes go through OnCanWorkChanged, which restarts the countdown,
            // hooks or unhooks grid events, and starts or stops fleeing.
            IsWorkingChanged += OnCanWorkChanged;

            
            // The search interval always starts at the definition's default and is not read from
            // the saved builder; it is held between 5 and 60 seconds.
            m_updateTargetInterval.SetLocalValue(BlockDefinition.UpdateTargetIntervalDefault);
            m_updateTargetInterval.ValidateRange(MIN_UPDATE_TARGET_INTERVAL, MAX_UPDATE_TARGET_INTERVAL);
            
            m_targetLocking = Components.Get<MyTargetLockingBlockComponent>();
            TargetLockData.ValueChanged += TargetLockDataOnValueChanged;
            m_canTargetCharacters.Value = builder.CanTargetCharacters;
            m_lastKnownEnemyPosition = builder.LastKnownEnemyPosition;
        }

        /// <summary>
        /// Enabling or disabling the block changes whether IsActive holds, so the active-component
        /// logic is rerun with this block's own AI component.
        /// </summary>
        private void OnEnabledChanged(MyTerminalBlock obj)
        {
            OnActiveAiComponentChanged(Components.Get<MyAiBlockComponent>());
        }

        /// <summary>
        /// Reacts to a new waypoint zone size; with fleeing off the value is only recorded. In
        /// GPS/beacon mode on the server, ForceFlee rebuilds the flee waypoint when the trigger is
        /// Always, when already fleeing, or when the zone shrank. For example, going from 50 m to
        /// 40 m forces it, while 50 m to 60 m with an idle WhenTakingDamage trigger does not.
        /// </summary>
        private void WaypointZoneSizeOnValueChanged(SyncBase obj)
        {
            if (m_fleeTrigger == FleeTrigger.Never)
            {
                m_previousWpZoneSize = m_waypointZoneSize.Value;
                return;
            }

            if (m_fleeMode == FleeMode.ToGPSOrBeacon && Sync.IsServer)
            {
                if (m_fleeTrigger != FleeTrigger.Always && !IsFleeing && m_previousWpZoneSize <= m_waypointZoneSize)
                    return;

                ForceFlee();
            }
            
            m_previousWpZoneSize = m_waypointZoneSize.Value;
        }

        private void OnForceSearchRequired()
        {
            ForceSearch();
        }
        
        /// <summary>
        /// When this block's own AI component is being disabled, combat waypoints are cleared but
        /// evasive maneuvers are left alone. When a movement component is being disabled, evasive
        /// maneuvers are switched off as well.
        /// </summary>
        private void AiBlockSystemOnBeforeComponentDisabled(Sandbox.ModAPI.IMyAiBlockComponent obj)
        {
            if (obj.Entity == this)
            {
                ClearAiBlockSettings(false);
                return;
            }
            if (obj.AiBlockType == MyAiBlockType.Movement)
            {
                ClearAiBlockSettings(true);
            }
        }

        protected override void Components_ComponentAdded(Type t, VRage.Game.Components.Interfaces.IMyEntityComponentBase c)
        {
            base.Components_ComponentAdded(t, c);
            if (c is MyAiBlockComponent aiComponent)
            {
                // The HUD error is a newline plus the error text when fleeing is enabled and
                // either no movement AI is active or no flee coordinates resolve; otherwise it is
                // the empty string.
                aiComponent.HudErrorStringGetter = () =>
                {
                    string error = "";
                    if (FleeTrigger != FleeTrigger.Never) //flee enabled
                    {
                        if (AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement) == null)
                        {
                            error = System.Environment.NewLine + MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString();
                        }

                        if (FleeCoordinates == null)
                        {
                            error = System.Environment.NewLine + MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString();
                        }
                    }
                    return error;
                };
            }
        }

        private void TargetLockDataOnValueChanged(SyncBase obj)
        {
            // Tells the grid locking system that this block's lock data changed, then refreshes
            // the terminal and the flight block's status line.
            CubeGrid?.GridSystems?.GridLockingSystem?.OnLockChanged(this);
            SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Reruns OnCanWorkChanged so fleeing is started or checked for the new trigger. For every
        /// trigger other than Always, the flight settings are then cleared with forceActive, even
        /// when this block is not the active attack AI.
        /// </summary>
        private void FleeTriggerOnValueChanged(SyncBase obj)
        {
            OnCanWorkChanged(this);

            if (FleeTrigger != FleeTrigger.Always)
            {
                ClearAiBlockSettings(true, true);
            }
            
            RecalculateErrorState();
        }

        /// <summary>
        /// Target locking needs both the setting and a working block.
        /// </summary>
        private void OnLockTargetValueChanged(SyncBase obj)
        {
            if (m_firstFrameInitNeeded)
            {
                return;
            }

            m_searchEnemyComponent.CanLockTargets = m_lockTarget.Value && IsWorking;
            SetDetailedInfoDirty();
        }

        /// <summary>
        /// On the server a new flee target re-plans at once: with Always the block flees, otherwise
        /// it flees only if the WhenTargetLocked conditions already hold. Clients only refresh the
        /// warning state.
        /// </summary>
        private void OnFleeCoordinatesChanged(SyncBase obj)
        {
            if (Sync.IsServer)
            {
                if (FleeTrigger == FleeTrigger.Always)
                {
                    Flee();
                }
                else
                {
                    FleeOnTargetLockedReady();
                }
            }

            RecalculateErrorState();
        }

        /// <summary>
        /// Adds up LockedByCount over all physically connected grids. For example, a main grid at 0
        /// and a docked grid at 1 give 1, which starts fleeing as if a lock event had just arrived.
        /// </summary>
        private void FleeOnTargetLockedReady()
        {
            if (IsWorking && FleeTrigger == FleeTrigger.WhenTargetLocked)
            {
                var lockedByCount = 0;
                CubeGrid.GetConnectedGrids(GridLinkTypeEnum.Physical,
                    (grid) => lockedByCount += grid.LockedByCount);
                
                if (lockedByCount > 0)
                    FleeOnTargetLockChanged(null);
            }
        }

        /// <summary>
        /// Shows the warning emissive when fleeing is enabled but either the flee coordinates or an
        /// active movement AI is missing. Passing NullOrEmpty drops the replacement so the normal
        /// emissive state returns.
        /// </summary>
        private void RecalculateErrorState()
        {
            var aiBlockComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement);
            var res = (FleeTrigger != FleeTrigger.Never && (FleeCoordinates == null || aiBlockComponent == null));
            
            
            m_powerComponent.SetReplacedEmmisiveState(res
                ? MyCubeBlock.m_emissiveNames.Warning
                : MyStringHash.NullOrEmpty);
            SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
        }

        /// <summary>
        /// Builds the terminal status text. The first status line is chosen in order: block off or
        /// unpowered, AI not activated, or searching with the seconds left to the next scan.
        /// Flee-related lines follow only when a flee trigger is set, and target-lock progress is
        /// appended last.
        /// </summary>
        protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
        {
            base.UpdateDetailedInfo(detailedInfo);

            bool isAiOff = false;
            if (Components.TryGet(out MyAiBlockComponent aiComponent))
            {
                if (!base.CheckIsWorking() || !IsPowered)
                {
                    detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_BlockOff));
                    detailedInfo.Append("\n");
                    isAiOff = true;
                }
                else if (!aiComponent.IsActivated)
                {
                    detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_AiOff));
                    detailedInfo.Append("\n");
                    isAiOff = true;
                }
                else if (!HasEnemy)
                {
                    // The countdown comes from SecondsRemaining, which on clients is the value
                    // last broadcast by the server.
                    detailedInfo.Append(string.Format(MyTexts
                        .GetString(MySpaceTexts.CombatBlock_StatusMessage_Searching), 
                        (SecondsRemaining.ToString() + "s")));
                    detailedInfo.Append("\n");
                }

                if (!isAiOff && HasEnemy && Enemy != null)
                {
                    if (Enemy is MyCharacter enemyCharacter)
                    {
                        String msgText = MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_CharacterLocked);
                        detailedInfo.Append(String.Format(msgText, enemyCharacter.DisplayName));
                        detailedInfo.Append("\n");
                    }
                }
                
                // This missing-movement line is shown even when the block itself is off.
                if (FleeTrigger != FleeTrigger.Never && //flee enabled
                        !AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.Movement, true)) 
                {
                    detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.AI_NoMovementBlock));
                    detailedInfo.Append("\n");
                }
                
                if (!isAiOff && FleeTrigger != FleeTrigger.Never) //flee enabled
                {
                    var movementAiComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement);
                    // The fleeing or ready-to-flee line is written only when the enemy is a block,
                    // because its grid name goes into the text.
                    if (GetFleeCoordinates() != null && movementAiComponent != null && HasEnemy && Enemy != null)
                    {
                        string enemyGridName = "";
                        if (Enemy is MyCubeBlock enemyCubeBlock)
                        {
                            enemyGridName = enemyCubeBlock.CubeGrid.DisplayName;
                            if (IsFleeing)
                            {
                                detailedInfo.AppendStringBuilder(new StringBuilder(string.Format(
                                    MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_StatusMessage_Fleeing), 
                                    enemyGridName)));
                                detailedInfo.Append("\n");
                            }
                            else
                            {
                                detailedInfo.AppendLine(string.Format(MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_StatusMessage_ReadyToFlee), enemyGridName));
                            }
                        }
                    }

                    // Only GPS/beacon mode needs a flee target; flee-away mode works from the
                    // enemy's position.
                    if (FleeCoordinates == null && m_fleeMode == FleeMode.ToGPSOrBeacon)
                    {
                        detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.DefensiveCombatBlock_NoFleeTo));
                        detailedInfo.Append("\n");
                    }
                }
            }

            // Lock progress is shown whenever the target locking component has a target, even when
            // the AI is off.
            if (m_targetLocking != null && m_targetLocking.TargetEntity != null)
            {
                float timeRemainingInMilliseconds = m_targetLocking.LockingTimeRemainingMilliseconds;
                if (timeRemainingInMilliseconds != 0)
                {
                    // Converts milliseconds to whole seconds with Math.Round's default midpoint
                    // rule. For example, 2500 ms gives 2.5 and rounds to 2, while 3500 ms rounds
                    // to 4.
                    int secondsRemaining = (int)Math.Round(timeRemainingInMilliseconds / 1000);
                    string msgText = MyTexts.GetString(MySpaceTexts.OffensiveDefensiveCombatBlock_TargetLocking_TimeLeft);
                    detailedInfo.Append(string.Format(msgText, m_targetLocking.TargetEntity.DisplayName, secondsRemaining));
                    detailedInfo.Append("\n");
                }
                else
                {
                    string msgText = MyTexts.GetString(MySpaceTexts.OffensiveDefensiveCombatBlock_TargetLocked);
                    detailedInfo.Append(string.Format(msgText, m_targetLocking.TargetEntity.DisplayName));
                    detailedInfo.Append("\n");
                }
            }
        }

        /// <summary>
        /// Publishes a fleeing message for the flight block's detailed info while this block's AI
        /// is activated and has an enemy. The text names the enemy grid when a movement AI is
        /// active and is empty when none is. With no enemy or an inactive AI, the previous text is
        /// left as it was.
        /// </summary>
        private void UpdateSbForFlightBlock()
        {
            if (Components.TryGet(out MyAiBlockComponent aiComponent) && aiComponent.IsActivated && HasEnemy)
            {
                var movementBlockComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement);
                if (movementBlockComponent != null)
                {
                    string enemyGridName = "";
                    if (Enemy is MyCubeBlock enemyCubeBlock)
                    {
                        enemyGridName = enemyCubeBlock.CubeGrid.DisplayName;
                    }

                    AiBlockSystem.FlightBlockAditionalDetailInfo = new StringBuilder(
                        string.Format(MyTexts.GetString(MySpaceTexts.FlightBlock_StatusMessage_Fleeing), enemyGridName));
                }
                else
                {
                    AiBlockSystem.FlightBlockAditionalDetailInfo = new StringBuilder();
                }
            }
        }

        /// <summary>
        /// Evaluated on each access, so it follows the block's current grid. It is null when the
        /// block has no grid or the grid has no systems.
        /// </summary>
        private MyAiBlockSystem AiBlockSystem => CubeGrid?.GridSystems?.AiBlockSystem;

        /// <summary>
        /// Attaches to the current grid's AI system. The active-component event is observed on
        /// every machine, while the waypoint and component-disable events that steer flee logic are
        /// observed only on the server. UnSubscribe undoes it when the grid changes.
        /// </summary>
        public void Subscribe()
        {
            var aiBlockSystem = this.AiBlockSystem;
            
            
            if (aiBlockSystem == null)
                return;
            
            aiBlockSystem.IsActiveComponentChanged += OnActiveAiComponentChanged;
            if (Sync.IsServer)
            {
                aiBlockSystem.MovementWaypointsChanged += FleeOnWaypointsChanged;
                aiBlockSystem.MovementWaypointReached += FleeOnWaypointReached;
                aiBlockSystem.BeforeComponentDisabled += AiBlockSystemOnBeforeComponentDisabled;
            }
        }

        public void UnSubscribe(MyAiBlockSystem aiBlockSystem)
        {
            if (aiBlockSystem == null)
                return;
            
            aiBlockSystem.IsActiveComponentChanged -= OnActiveAiComponentChanged;
            if (Sync.IsServer)
            {
                aiBlockSystem.MovementWaypointsChanged -= FleeOnWaypointsChanged;
                aiBlockSystem.MovementWaypointReached -= FleeOnWaypointReached;
                aiBlockSystem.BeforeComponentDisabled -= AiBlockSystemOnBeforeComponentDisabled;
            }
        }

        /// <summary>
        /// Moves the event subscriptions from the old grid's AI system to the new grid's.
        /// </summary>
        public override void OnCubeGridChanged(MyCubeGrid oldGrid)
        {
            base.OnCubeGridChanged(oldGrid);
            
            UnSubscribe(oldGrid.GridSystems.AiBlockSystem);
            Subscribe();
        }

        /// <summary>
        /// Resolves a pending legacy GPS hash, then either runs first-frame setup once or, on later
        /// calls, runs the search that ForceSearch asked for.
        /// </summary>
        public override void UpdateOnceBeforeFrame()
        {
            base.UpdateOnceBeforeFrame();
            if (m_newGpsInfo.HasValue)
            {
                var gpsInfo = m_newGpsInfo.Value;
                // If the GPS no longer exists in the session, the selection is cleared so no
                // position-less entry remains.
                var gps = MySession.Static.Gpss.GetGps(gpsInfo.Hash);
                if (gps != null)
                {
                    gpsInfo.Position = gps.Coords;
                    gpsInfo.Name = gps.Name;
                    m_selectedGpsHash.Value = gpsInfo;
                }
                else
                {
                    m_selectedGpsHash.Value = null;                                  
                }
            }
            
            // One-time setup: subscribes on the server and hooks grid damage and lock events if
            // working. It then enables target locking, applies the current active AI component,
            // re-plans fleeing, updates the warning state and runs the first search.
            if (m_firstFrameInitNeeded)
            {
                if (Sync.IsServer)
                {
                    Subscribe();
                }
                
                m_firstFrameInitNeeded = false;
                SetSubscribedToEvents(IsWorking);
                m_searchEnemyComponent?.UpdateOnceBeforeFrame();
                m_searchEnemyComponent.CanLockTargets = m_lockTarget.Value;
                OnActiveAiComponentChanged(Components.Get<MyAiBlockComponent>());
                
                if (Sync.IsServer)
                    OnFleeCoordinatesChanged(null);
                RecalculateErrorState();

                // The first search on the server happens right away instead of after the first
                // countdown.
                if (CheckCanScan())
                {
                    DoSearch();
                }
            }            
            else
            {
                // Later one-off updates come from ForceSearch; DoSearch does nothing off the
                // server or while not working.
                DoSearch();
            }
        }

        protected override void Closing()
        {
            base.Closing();

            if (CubeGrid != null)
            {
                // Detaches the handlers that Subscribe attached; the waypoint and
                // component-disable ones exist only on the server.
                AiBlockSystem.IsActiveComponentChanged -= OnActiveAiComponentChanged;
                if (Sync.IsServer)
                {
                    AiBlockSystem.MovementWaypointsChanged -= FleeOnWaypointsChanged;
                    AiBlockSystem.MovementWaypointReached -= FleeOnWaypointReached;
                    AiBlockSystem.BeforeComponentDisabled -= AiBlockSystemOnBeforeComponentDisabled;
                }
            }
            SetSubscribedToEvents(false);
            // Turns off evasive maneuvers and, if this block is the active attack AI, its combat
            // waypoints. It then notifies the locking system.
            ClearAiBlockSettings(true);
            CubeGrid?.GridSystems?.GridLockingSystem?.OnLockChanged(this);
        }

        /// <summary>
        /// Turns off evasive maneuvers when isFlightMovementClear is set. Waypoints and combat
        /// state are cleared only while combat is active and either this block is the active attack
        /// AI or forceActive is set. m_fleeWaypoint is nulled in every case, which raises
        /// IsFleeingChanged if a flee waypoint was set.
        /// </summary>
        private void ClearAiBlockSettings(bool isFlightMovementClear, bool forceActive = false)
        {
            var aiSystem = this.AiBlockSystem;
            if (aiSystem != null)
            {
                if (isFlightMovementClear)
                {
                    aiSystem.SetAutopilotEvasiveManeuvers(0, 0);
                }
                if (aiSystem.CombatStateActive && (IsActive() || forceActive))
                {
                    // Passing null clears the movement waypoints before combat state is switched
                    // off.
                    aiSystem.SetMovementWaypoints(null, false);
                    aiSystem.SetCombatState(false);
                }
            }
            m_fleeWaypoint = null;
        }

        /// <summary>
        /// Saves the settings that Init reads back. The search interval is not among them.
        /// </summary>
        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_DefensiveCombatBlock builder =
                (MyObjectBuilder_DefensiveCombatBlock)base.GetObjectBuilderCubeBlock(copy);

            builder.FleeTrigger = m_fleeTrigger.Value;
            builder.SelectedBeaconEntityId = m_selectedBeaconEntityId.Value;
            builder.SelectedGpsHashNew = m_selectedGpsHash.Value;
            builder.WaypointZoneSize = m_waypointZoneSize.Value;
            builder.CustomFleeCoordinates = m_customFleeCoordinates.Value;
            builder.UseCustomFleeCoordinates = m_useCustomFleeCoordinates;
            builder.FleeWaypoint = m_fleeWaypoint?.GetObjectBuilder();
            builder.LockTarget = m_lockTarget;
            builder.CanTargetCharacters = m_canTargetCharacters;
            builder.FleeDistance = m_fleeDistance;
            builder.EvasiveManeuvers = m_evasiveManeuvers;
            builder.EvasiveManeuverAngle = m_evasiveManeuverAngle;
            builder.EvasiveManeuverIntervalRange = m_evasiveManeuverIntervalRange;
            builder.FleeMode = m_fleeMode;
            builder.LastKnownEnemyPosition = m_lastKnownEnemyPosition;
            builder.FleeMinHeightOnPlanets = m_fleeMinHeightOnPlanets;
            
            builder.PrevToolbarState = m_prevToolbarState;
            // An empty toolbar leaves the builder's toolbar unset.
            if (m_waypointActionsToolbar != null && m_waypointActionsToolbar.Items.Length > 0)
            {
                builder.Toolbar = m_waypointActionsToolbar.GetObjectBuilder();
            }

            return builder;
        }
        
        /// <summary>
        /// Only requests a next-frame update; UpdateOnceBeforeFrame then runs DoSearch, provided
        /// first-frame setup is done.
        /// </summary>
        private void ForceSearch()
        {
            NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
        }

        protected override void OnOwnershipChanged()
        {
            base.OnOwnershipChanged();
            // Drops the current enemy whenever the owner changes.
            m_searchEnemyComponent.SetFoundEnemy(null);
        }

        /// <summary>
        /// Runs when working state changes. Starting to work resets m_lastScan, so the countdown
        /// restarts at the full interval. Grid damage and lock events stay hooked only while
        /// working. Stopping clears flight settings with force; starting flees at once with the
        /// Always trigger, or checks for an existing lock with WhenTargetLocked.
        /// </summary>
        private void OnCanWorkChanged(MyCubeBlock obj)
        {
            ResourceSink.Update();
            var isWorking = IsWorking;
            if (isWorking)
            {
                m_lastScan = MySandboxGame.TotalGamePlayTimeInMilliseconds;
            }

            SetSubscribedToEvents(isWorking);
            m_searchEnemyComponent.CanLockTargets = m_lockTarget & isWorking;
            if (!isWorking)
            {
                ClearAiBlockSettings(true, true);
            }
            else if (m_fleeTrigger.Value == FleeTrigger.Always)
            {
                Flee();
            }
            else
            {
                FleeOnTargetLockedReady();
            }

            SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Scanning and flee decisions happen only on the server and only while the block works.
        /// CheckIsWorking also requires this block to be the active attack AI.
        /// </summary>
        public bool CheckCanScan()
        {
            if (!Sync.IsServer)
            {
                return false;
            }
            if (!IsWorking)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each 10th frame this advances target locking, pushes the evasive maneuver setting to the
        /// AI system and runs a search when the countdown reaches zero. It also broadcasts the
        /// countdown to clients when it changes and steers flee-away mode.
        /// </summary>
        public override void UpdateBeforeSimulation10()
        {
            base.UpdateBeforeSimulation10();

            m_targetLocking.Update();

            if (m_evasiveManeuvers.Value)
            {
                // The evasive setting is reapplied every tick whether or not combat is active.
                AiBlockSystem.SetAutopilotEvasiveManeuvers(EVASIVE_MANEUVERS_INTERVAL, EVASIVE_MANEUVERS_DURATION);
            }
            else
            {
                AiBlockSystem.SetAutopilotEvasiveManeuvers(0, 0);
            }

            // Searching and countdown broadcasts happen only on a working server.
            if (CheckCanScan())
            {
                if (SecondsRemaining <= 0)
                {
                    DoSearch();
                }

                // Clients keep no countdown of their own, so each change of the whole-second value
                // is sent, and only while this block is the active attack AI.
                if (m_previousSecondsRemaining != SecondsRemaining && IsActive())
                {
                    m_previousSecondsRemaining = SecondsRemaining;
                    MyMultiplayer.RaiseEvent(this, x => x.SetDetailedInfoDirtyIfCurrentlyOpenInTerminalBroadcast, SecondsRemaining);
                }
            }

            if (IsFleeing && m_fleeMode == FleeMode.AwayFromTarget)
            {
                FleeAwayFromTargetLogic();
            }
        }

        /// <summary>
        /// Keeps flee-away mode going. With the enemy lost, the grid keeps its course until it is
        /// at least the flee distance from the last known enemy position, then stops. For example,
        /// a flee distance of 1000 m at 1200 m away gives 1,440,000 ≥ 1,000,000, so it stops. With
        /// the enemy seen, its position is recorded and new waypoints follow once the interval has
        /// passed.
        /// </summary>
        private void FleeAwayFromTargetLogic()
        {
            TimeSpan elapsedTimeFromLastGeneration;
            if (Enemy == null)
            {
                if (!m_lastKnownEnemyPosition.HasValue)
                {
                    return;
                }
                
                Vector3D distance = m_lastKnownEnemyPosition.Value - WorldMatrix.Translation;
                if (distance.LengthSquared() >= m_fleeDistance.Value * m_fleeDistance.Value)
                {
                    StopFlee();
                    return;
                }

                // Marks the planet minimum height as unknown, so the next waypoint generation
                // measures it again.
                m_fleeMinHeightOnPlanets = -1f;
                return;
            }

            m_lastKnownEnemyPosition = Enemy.WorldMatrix.Translation;

            // Game time since the last waypoint set; for example, with a 5 s interval a set made 3
            // s ago is kept.
            elapsedTimeFromLastGeneration = MySession.Static.ElapsedGameTime - m_lastTimeAwayFromTargetFleeWPGenerated;
            if (elapsedTimeFromLastGeneration.TotalSeconds < m_evasiveManeuverIntervalRange)
            {
                return;
            }

            // Without an active movement AI nothing is generated and the timer is not reset, so
            // the next tick tries again.
            if (AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement) != null)
            {
                m_lastTimeAwayFromTargetFleeWPGenerated = MySession.Static.ElapsedGameTime;
                var waypoints = GenerateNextFleeAwayWaypoints(m_lastKnownEnemyPosition.Value);
                // Set around the replacement so the setter raises no IsFleeingChanged and keeps
                // the planet minimum height, even if the new set is empty.
                m_ignoreWpChangedEvent = true;
                AiBlockSystem.SetMovementWaypoints(waypoints, false);
                m_fleeWaypoint = waypoints.Count > 0 ? waypoints[0] : null;
                m_ignoreWpChangedEvent = false;
            }
        }

        /// <summary>
        /// Ends flee-away by clearing the movement waypoints; nulling m_fleeWaypoint raises
        /// IsFleeingChanged with false.
        /// </summary>
        private void StopFlee()
        {
            AiBlockSystem.SetMovementWaypoints(null, false);
            m_fleeWaypoint = null;
        }

        /// <summary>
        /// True only when this block is the grid's active attack AI, that AI component is
        /// activated, and the block is enabled.
        /// </summary>
        public bool IsActive()
        {
            var ai = AiBlockSystem?.GetActiveAiComponent(MyAiBlockType.Attack);
            if (ai == null)
            {
                return false;
            }
            return ai.IsActivated && ai.Entity == this && Enabled;
        }

        /// <summary>
        /// Server-to-client call that carries the countdown. Clients store it in
        /// m_secondsRemaining, which SecondsRemaining returns off the server.
        /// </summary>
        [Reliable]
        [ServerInvoked]
        [BroadcastTerminalInfo]
        public void SetDetailedInfoDirtyIfCurrentlyOpenInTerminalBroadcast(int secondsRemaining)
        {
            m_secondsRemaining = secondsRemaining;
            SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
        }

        /// <summary>
        /// Restarts the countdown and asks the search component for a new target. The search uses
        /// the block owner, this grid, the previous top entity and the character-targeting setting.
        /// </summary>
        public void DoSearch()
        {            
            if (CheckCanScan())
            {
                m_lastScan = MySandboxGame.TotalGamePlayTimeInMilliseconds;                
                m_searchEnemyComponent.DoSearch(OwnerId, CubeGrid.EntityId, m_searchEnemyComponent.PrevTopEntityId, 
                    m_searchEnemyComponent.PrevTopEntityId, default(OffensiveCombatTargetPriority), m_canTargetCharacters);
            }
        }

        /// <summary>
        /// Length of one flee-away leg: the definition's top evasive interval times the ship speed
        /// limit, with the speed capped at 300, plus 10%. For example, a maximum of 10 and a speed
        /// limit of 100 give 10 × 100 × 1.1 = 1100 m.
        /// </summary>
        public float GetMaxMovementDistance()
        {
            float maxShipSpeed = CubeGrid.GridSizeEnum == MyCubeSize.Small ?
                MySector.EnvironmentDefinition.SmallShipMaxSpeed : MySector.EnvironmentDefinition.LargeShipMaxSpeed;
            
            maxShipSpeed = Math.Min(maxShipSpeed, 300f);

            return BlockDefinition.EvasiveManeuverIntervalRangeMax * maxShipSpeed * 1.1f;
        }

        /// <summary>
        /// Chooses the next flee-away waypoints. The deviation angle is random within ± the evasive
        /// angle setting; a 30° setting gives a value between -30° and 30°, converted to radians.
        /// If the enemy is in natural gravity and a planet is near, a surface-following path is
        /// built; otherwise a single waypoint is placed one leg away.
        /// </summary>
        public List<MyAutopilotWaypoint> GenerateNextFleeAwayWaypoints(Vector3D enemyPosition)
        {
            Vector3D myPos = WorldMatrix.Translation;
            // Points from this block to the enemy and is not normalized yet.
            Vector3D lookAtEnemyNormalized = enemyPosition - myPos;
            float angle = MathHelper.ToRadians(
                MyRandom.Instance.GetRandomFloat(-1.0f, 1.0f) * m_evasiveManeuverAngle);
            float distanceFromEnemy = GetMaxMovementDistance();
            Vector3D wayPointPosition = Vector3D.Zero;

            MyPlanet closestPlanet = MyGamePruningStructure.GetClosestPlanet(myPos);
            // The minimum height above terrain is measured again when it is unknown (-1) or when
            // no flee waypoint is set, so a fresh flee starts from the current altitude.
            if (m_fleeMinHeightOnPlanets < 0 || m_fleeWaypoint == null)
            {
                if (closestPlanet != null) 
                    UpdateMinHeight(closestPlanet);
            }

            Vector3 gravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(enemyPosition);
            if (gravity != Vector3.Zero && closestPlanet != null)
            {
                // The maximum step count is 1 or 60, depending on
                // MyFakes.DEFENSIVE_BLOCK_FLEE_AWAY_PLANET_CA.
                var positions = GenerateDesiredWaypointsInGravity(myPos, enemyPosition, closestPlanet, -gravity, 
                    angle, distanceFromEnemy, MyFakes.DEFENSIVE_BLOCK_FLEE_AWAY_PLANET_CA ? 1 : 60);

                var newWayPoints = new List<MyAutopilotWaypoint>();
                foreach (var pos in positions)
                {
                    // Each point becomes a waypoint with the flee precision multiplier, a zero
                    // stopping-time multiplier, no rotation correction and SerializeForCopy off.
                    MyAutopilotWaypoint wp = new MyAutopilotWaypoint(pos, "");
                    wp.DistancePrecisionMultiplier = FLEE_DISTANCE_PRECISION_MULTIPLIER;
                    wp.StoppingTimeMultiplier = 0;
                    wp.SerializeForCopy = false;
                    wp.IsCorrectRotationNeeded = false;
                    newWayPoints.Add(wp);
                }

                return newWayPoints;
            }
            else 
            {
                const int KEEP_NEW_WAYPOINT_ATTEMPS = 30;
                // When a planet is near, the passes before index 29 only draw a new random angle
                // of up to π degrees, and pass 29 builds the waypoint. With no planet, the first
                // pass returns.
                for (int i = 0; i <= KEEP_NEW_WAYPOINT_ATTEMPS; i++)
                {
                    MyPlanet planet = MyGamePruningStructure.GetClosestPlanet(myPos);
                    if (planet != null)
                    {
                        if (i != KEEP_NEW_WAYPOINT_ATTEMPS - 1)
                        {
                            angle = (float)MathHelper.ToRadians(
                                MyRandom.Instance.GetRandomFloat(-1.0f, 1.0f) * Math.PI);
                        }
                        else
                        {
                            // Steps back from this block along a blend of the planet-center
                            // direction and the angle-tilted enemy direction, weighted 0.7 and 0.3
                            // before normalizing.
                            Vector3D lookAtPlanetNormalized = planet.WorldMatrix.Translation - WorldMatrix.Translation;
                            Vector3D enemyToUs = Vector3D.Normalize(lookAtEnemyNormalized);
                            Vector3 rotationAxis = (Vector3)Vector3D.CalculatePerpendicularVector(enemyToUs);
                            Vector3D backedUp = Vector3D.Transform(enemyToUs, Quaternion.CreateFromAxisAngle(rotationAxis, angle));
                            var waypoint = new MyAutopilotWaypoint(myPos - (lookAtPlanetNormalized * 0.7 + backedUp * 0.3).Normalized() * distanceFromEnemy, "FleeWaypoint");
                            waypoint.DistancePrecisionMultiplier = MyDefensiveCombatBlock.FLEE_DISTANCE_PRECISION_MULTIPLIER;
                            waypoint.StoppingTimeMultiplier = 0;
                            return new List<MyAutopilotWaypoint> { waypoint };
                        }
                    }
                    else
                    {
                        // In open space the unit vector toward the enemy is tilted by the angle
                        // about an axis perpendicular to it. The waypoint sits one leg back along
                        // it, so the grid moves away from the enemy with a random deviation.
                        Vector3D enemyToUs = Vector3D.Normalize(lookAtEnemyNormalized);
                        Vector3 rotationAxis = (Vector3)Vector3D.CalculatePerpendicularVector(enemyToUs);
                        Vector3D backedUp = Vector3D.Transform(enemyToUs, Quaternion.CreateFromAxisAngle(rotationAxis, angle));
                        wayPointPosition = myPos - backedUp * distanceFromEnemy;

                        if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyFakes.SHOW_CA_DEBUG)
                        {
                            MyRenderProxy.DebugDrawLine3D(
                                enemyPosition,
                                myPos - lookAtEnemyNormalized,
                                Color.Red, Color.Red, false, true);
                        
                            MyRenderProxy.DebugDrawLine3D(wayPointPosition, myPos, Color.Green, Color.Green, false, true);
                        }
                    
                        var waypoint = new MyAutopilotWaypoint(wayPointPosition, "FleeWaypoint");
                        waypoint.DistancePrecisionMultiplier = MyDefensiveCombatBlock.FLEE_DISTANCE_PRECISION_MULTIPLIER;
                        waypoint.StoppingTimeMultiplier = 0;
                        return new List<MyAutopilotWaypoint> { waypoint };    
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the planet minimum height to the largest of three values. These are the autopilot
        /// trigger sphere scale times 45 plus the grid's bounding radius, the current distance to
        /// the closest surface point, and the movement AI's minimum height above terrain. For
        /// example, 90 m, 200 m and 50 m give 200 m, keeping the present altitude.
        /// </summary>
        private void UpdateMinHeight(MyPlanet planet)
        {
            double distance1 = MyAutopilotComponent.GetDestinationTriggerSphereScaleFactor(CubeGrid.GridSizeEnum) * FLEE_DISTANCE_PRECISION_MULTIPLIER;
            double distance2 = CubeGrid.PositionComp.WorldVolume.Radius;
            double distance3 = (WorldMatrix.Translation - planet.GetClosestSurfacePointGlobal(WorldMatrix.Translation)).Length();
            double maxFromPoints = distance1 + distance2;
            maxFromPoints = Math.Max(maxFromPoints, distance3);
            maxFromPoints = Math.Max(maxFromPoints, AiBlockSystem.MovementBlockMinHeightAboveTerrain);
            m_fleeMinHeightOnPlanets = (float)maxFromPoints;
        }

        /// <summary>
        /// Builds a flee path that follows the planet surface. The point count is retreatDistance /
        /// maxPrecision, capped at maxSteps. For example, 1100 m / 120 gives 9.17, so points i = 1
        /// through 9 are made, each at a share i / 9.17 of the distance. maxAngle is in radians and
        /// goes to Math.Tan.
        /// </summary>
        List<Vector3D> GenerateDesiredWaypointsInGravity(Vector3D myPos, Vector3D enemyPos, MyPlanet planet, Vector3D minusGravity, double maxAngle, double retreatDistance,
            int maxSteps = 60, double maxPrecision = 120.0d)
        {
            if (MyFakes.SHOW_AUTOPILOT_DEBUG)
                MyRenderProxy.DebugClearPersistentMessages();

            // Points from the enemy toward this block, so the path extends away from the enemy.
            Vector3D enemyToMe = myPos - enemyPos;
         
            //get direction from gravity
            minusGravity.Normalize();
            enemyToMe.Normalize();
            // The up direction turned a quarter turn about the enemy-to-me axis. Each point is
            // pushed along it by tan(maxAngle) times its distance, bending the path off the
            // straight line by maxAngle.
            Vector3D gravityPerp = QuaternionD.CreateFromAxisAngle(enemyToMe, MathHelper.PiOver2) * minusGravity;
            gravityPerp.Normalize();
         
            //line from enemy through us
            double numberOfSteps = Math.Min(maxSteps, retreatDistance / maxPrecision);
            List<Vector3D> positions = new List<Vector3D>();
            // The loop runs while i is at most the fractional step count, so 9.17 gives nine
            // points and a count below 1 gives none.
            for (int i = 1; i <= numberOfSteps; i++)
            {
                //percentage from me to enemy direction
                double perc = ((float)i / numberOfSteps);
                
                //get direction point from enemy through me
                var desiredDistance = perc * retreatDistance;
                Vector3D flatPointFromMe = enemyToMe * desiredDistance;
                
                //get our shifted point up a bit to the gravitational up
                flatPointFromMe += gravityPerp * (perc * retreatDistance * Math.Tan(maxAngle));
                
                //ensure our point is the correct distance away from the center of the planet
                flatPointFromMe = flatPointFromMe.Normalized() * desiredDistance + myPos;
                
                //get the closest point on the planet to the other point
                var pointOnSurface = planet.GetClosestSurfacePointGlobal(flatPointFromMe);
                // Each point was rescaled to desiredDistance from this block after the sideways
                // push, then projected onto the surface. It is stored lifted by
                // m_fleeMinHeightOnPlanets along the up direction at the enemy.
                positions.Add(pointOnSurface + minusGravity * m_fleeMinHeightOnPlanets);
            }

            if (MyFakes.SHOW_AUTOPILOT_DEBUG)
            {
                MySandboxGame.Static.Invoke(() =>
                {
                    for (int i = 1; i < positions.Count; i++)
                    {
                        MyRenderProxy.DebugDrawLine3D(positions[i - 1], positions[i], Color.Red, Color.Yellow, true);
                    }
                }, nameof(GenerateDesiredWaypointsInGravity));
            }
            
            // Smoothing, repeated EQUALIZE_TIMES: a middle point is replaced by the midpoint of
            // its neighbours when that midpoint is closer to the point one meter above it than to
            // the point itself. Because up is a unit vector, that means the midpoint lies more
            // than half a meter higher along up, so dips get filled.
            for (int k = 0; k < EQUALIZE_TIMES; k++)
            {
                for (int i = 2; i < positions.Count; i++)
                {
                    //smooth the points on the ends
                    Vector3D pos1 = positions[i - 2];
                    Vector3D pos2 = positions[i - 1];
                    Vector3D pos3 = positions[i];
                
                    Vector3D mid = pos3 + ((pos1 - pos3) / 2);
                    
                    Vector3D up = pos2 + minusGravity;
                    if ((mid - up).LengthSquared() < (mid - pos2).LengthSquared())
                    {
                        positions[i - 1] = mid;
                    }
                }
            }
            
            if (MyFakes.SHOW_AUTOPILOT_DEBUG)
            {
                MySandboxGame.Static.Invoke(() =>
                {
                    for (int i = 1; i < positions.Count; i++)
                    {
                        MyRenderProxy.DebugDrawLine3D(positions[i - 1], positions[i], Color.Cyan, Color.Green, true);
                    }
                }, nameof(GenerateDesiredWaypointsInGravity));
            }
            return positions;
        }

        /// <summary>
        /// Builds the terminal controls once per block type. Mode-specific controls are shown and
        /// enabled only in their flee mode: the beacon selector and zone size for GPS/beacon, and
        /// flee distance, evasive angle and interval for flee-away.
        /// </summary>
        protected override void CreateTerminalControls()
        {
            if (MyTerminalControlFactory.AreControlsCreated<MyDefensiveCombatBlock>())
                return;

            m_createControlsForComponents = false;

            base.CreateTerminalControls();

            CreateTerminalsComponentControls<MyDefensiveCombatBlock>();

            MyTerminalControlCheckbox<MyDefensiveCombatBlock> lockTarget = new MyTerminalControlCheckbox<MyDefensiveCombatBlock>("LockTarget", MySpaceTexts.DefensiveCombatBlock_LockTarget, MySpaceTexts.DefensiveCombatBlock_LockTarget_Tooltip);
            lockTarget.Getter = x => x.m_lockTarget;
            lockTarget.Setter = (x, y) => x.m_lockTarget.Value = y;
            lockTarget.EnableAction();
            MyTerminalControlFactory.AddControl(lockTarget);
            
            MyTerminalControlCheckbox<MyDefensiveCombatBlock> canTargetCharacters = new MyTerminalControlCheckbox<MyDefensiveCombatBlock>("CanTargetCharacters", MySpaceTexts.OffensiveDefensiveCombatBlock_CanTargetCharacters, MyStringId.NullOrEmpty);
            canTargetCharacters.Getter = x => x.m_canTargetCharacters;
            canTargetCharacters.Setter = (x, y) => x.m_canTargetCharacters.Value = y;
            canTargetCharacters.EnableAction();
            MyTerminalControlFactory.AddControl(canTargetCharacters);
           
            // Combo keys are the FleeTrigger values cast to long, so the getter and setter convert
            // both ways.
            var fleeTrigger = new MyTerminalControlCombobox<MyDefensiveCombatBlock>("Flee", MySpaceTexts.DefensiveCombatBlock_FleeTrigger,
            MySpaceTexts.DefensiveCombatBlock_FleeTrigger_Tooltip, true, true)
            {
                ComboBoxContent = FillFleeTriggerList
            };
            fleeTrigger.Getter = (x) => (long)x.m_fleeTrigger.Value;
            fleeTrigger.Setter = (x, v) => x.m_fleeTrigger.Value = (FleeTrigger)v;
            MyTerminalControlFactory.AddControl(fleeTrigger);

            var setupAction = new MyTerminalControlButton<MyDefensiveCombatBlock>("SetupAction", MySpaceTexts.DefensiveBlock_SetupActions, MySpaceTexts.DefensiveBlock_SetupActions_Tooltip, b => b.SetupAction());
            MyTerminalControlFactory.AddControl(setupAction);
            
            var fleeMode = new MyTerminalControlCombobox<MyDefensiveCombatBlock>("FleeMode", MySpaceTexts.DefensiveCombatBlock_FleeMode_Title, MySpaceTexts.DefensiveCombatBlock_FleeMode_Tooltip)
            {
                ComboBoxContent = FillFleeModeList
            };
            fleeMode.Getter = (x) => (long)x.m_fleeMode.Value;
            fleeMode.Setter = (x, v) => x.m_fleeMode.Value = (FleeMode)v;
            MyTerminalControlFactory.AddControl(fleeMode);

            // The selector lists GPS points and beacons plus the extra entries from
            // CustomPositions; SelectedBeaconChanged decides what a pick means.
            MyTerminalControlGpsBeaconSelector<MyDefensiveCombatBlock> beaconSelector =
                new MyTerminalControlGpsBeaconSelector<MyDefensiveCombatBlock>("Beacons", MySpaceTexts.DefensiveCombatBlock_FleeTo, MySpaceTexts.DefensiveCombatBlock_FleeTo_Tooltip, false, 8);
            beaconSelector.SimpleFocusMode = true;
            beaconSelector.HideBeaconsOfOwnGrid = true;
            beaconSelector.SupportsMultipleSelections = false;
            beaconSelector.SupportsMultipleBlocks = false;
            beaconSelector.ShowCustomPositionFirst = true;
            beaconSelector.Visible = IsToGPSOrBeaconMode;
            beaconSelector.Enabled = IsToGPSOrBeaconMode;
            beaconSelector.GetSelectedBeaconEntityId = (x) => x.m_selectedBeaconEntityId;
            beaconSelector.GetSelectedGpsHash = GetSelectedGpsHash;
            beaconSelector.CustomPositions = CustomPositions;
            beaconSelector.GetSelectedCustomPosition = GetSelectedCustomPosition;
            
            beaconSelector.ItemSelectionChanged = SelectedBeaconChanged;
            MyTerminalControlFactory.AddControl(beaconSelector);

            var waitAtZone = new MyTerminalControlSlider<MyDefensiveCombatBlock>("WaypointZoneSize", MySpaceTexts.DefensiveCombatBlock_WaypointSize, MySpaceTexts.DefensiveCombatBlock_WaypointSize_Tooltip, true, true);
            waitAtZone.Getter = (x) => x.m_waypointZoneSize;
            waitAtZone.Setter = (x, value) => x.m_waypointZoneSize.Value = value;
            waitAtZone.SetLimits((float)BlockDefinition.WaypointReachedZoneSizeMin, (float)BlockDefinition.WaypointReachedZoneSizeMax);
            waitAtZone.Writer = (x, result) => result.Append(Math.Round(x.m_waypointZoneSize.Value, 1) + "m");
            waitAtZone.Visible = IsToGPSOrBeaconMode;
            waitAtZone.Enabled = IsToGPSOrBeaconMode;
            waitAtZone.EnableActions(0.05f);
            MyTerminalControlFactory.AddControl(waitAtZone);

            var fleeDistance = new MyTerminalControlSlider<MyDefensiveCombatBlock>("FleeDistance", MySpaceTexts.DefensiveCombatBlock_FleeDistance_Title, MySpaceTexts.DefensiveCombatBlock_FleeDistance_Tooltip);
            fleeDistance.SetLimits(BlockDefinition.FleeDistanceMin, BlockDefinition.FleeDistanceMax);
            fleeDistance.Getter = (x) => x.m_fleeDistance;
            fleeDistance.Setter = (x, value) => x.m_fleeDistance.Value = value;
            fleeDistance.Writer = (x, result) => result.Append(Math.Round(x.m_fleeDistance.Value, 1) + "m");
            fleeDistance.Visible = IsFlyAwayMode;
            fleeDistance.Enabled = IsFlyAwayMode;
            fleeDistance.EnableActions(0.05f);
            MyTerminalControlFactory.AddControl(fleeDistance);

            var evasiveManeuverAngle = new MyTerminalControlSlider<MyDefensiveCombatBlock>("EvasiveManeuverAngle", MySpaceTexts.DefensiveCombatBlock_RandomDeviations_Title, MySpaceTexts.DefensiveCombatBlock_RandomDeviations_Tooltip);
            evasiveManeuverAngle.SetLimits(BlockDefinition.EvasiveManeuverAngleMin, BlockDefinition.EvasiveManeuverAngleMax);
            evasiveManeuverAngle.Getter = (x) => x.m_evasiveManeuverAngle;
            evasiveManeuverAngle.Setter = (x, value) => x.m_evasiveManeuverAngle.Value = value;
            evasiveManeuverAngle.Writer = (x, result) => result.Append(Math.Round(x.m_evasiveManeuverAngle.Value, 0) + "°");
            evasiveManeuverAngle.Visible = IsFlyAwayMode;
            evasiveManeuverAngle.Enabled = IsFlyAwayMode;
            evasiveManeuverAngle.EnableActions(0.05f);
            MyTerminalControlFactory.AddControl(evasiveManeuverAngle);

            var evasiveManeuverIntervalRange = new MyTerminalControlSlider<MyDefensiveCombatBlock>("EvasiveManeuverIntervalRange", MySpaceTexts.DefensiveCombatBlock_EvasiveManeuverIntervalRange_Title, MySpaceTexts.DefensiveCombatBlock_EvasiveManeuverIntervalRange_Tooltip);
            evasiveManeuverIntervalRange.SetLimits(BlockDefinition.EvasiveManeuverIntervalRangeMin, BlockDefinition.EvasiveManeuverIntervalRangeMax);
            evasiveManeuverIntervalRange.Getter = (x) => x.m_evasiveManeuverIntervalRange;
            evasiveManeuverIntervalRange.Setter = (x, value) => x.m_evasiveManeuverIntervalRange.Value = value;
            evasiveManeuverIntervalRange.Writer = (x, result) => result.Append(Math.Round(x.m_evasiveManeuverIntervalRange.Value, 1) + "" ?? "");
            evasiveManeuverIntervalRange.Visible = IsFlyAwayMode;
            evasiveManeuverIntervalRange.Enabled = IsFlyAwayMode;
            evasiveManeuverIntervalRange.EnableActions(0.05f);
            MyTerminalControlFactory.AddControl(evasiveManeuverIntervalRange);

            var evasiveManeuvers = new MyTerminalControlCheckbox<MyDefensiveCombatBlock>("EvasiveManeuvers", MySpaceTexts.DefensiveCombatBlock_EvasiveManeuvers_Title, MySpaceTexts.DefensiveCombatBlock_EvasiveManeuvers_Tooltip);
            evasiveManeuvers.Getter = (x) => x.m_evasiveManeuvers;
            evasiveManeuvers.Setter = (x, v) => x.m_evasiveManeuvers.Value = v;
            evasiveManeuvers.EnableAction();
            evasiveManeuvers.EnableOnOffActions();
            MyTerminalControlFactory.AddControl(evasiveManeuvers);
        }

        bool IsToGPSOrBeaconMode(MyDefensiveCombatBlock arg) => arg.m_fleeMode.Value == FleeMode.ToGPSOrBeacon;
        bool IsFlyAwayMode(MyDefensiveCombatBlock arg) => arg.m_fleeMode.Value == FleeMode.AwayFromTarget;

        /// <summary>
        /// A changed setting is applied at once only while combat is active and this block is the
        /// active attack AI; otherwise UpdateBeforeSimulation10 pushes it on its next tick.
        /// </summary>
        private void OnEvasiveManeuversChanged(SyncBase obj)
        {
            if (AiBlockSystem.CombatStateActive && IsActive())
            {
                if (m_evasiveManeuvers.Value)
                {
                    AiBlockSystem.SetAutopilotEvasiveManeuvers(EVASIVE_MANEUVERS_INTERVAL, EVASIVE_MANEUVERS_DURATION);
                }
                else
                {
                    AiBlockSystem.SetAutopilotEvasiveManeuvers(0, 0);
                }
            }
        }
        
        /// <summary>
        /// Opens the toolbar configuration screen on the waypoint actions toolbar unless one is
        /// already open. Auto-update is paused while the screen is open; on close, the edited
        /// toolbar is sent to the server and broadcast through ChangeActions.
        /// </summary>
        private void SetupAction()
        {
            if (MyGuiScreenToolbarConfigBase.Static == null)
            {
                MyToolbarComponent.CurrentToolbar = m_waypointActionsToolbar;
                var screen = MyGuiSandbox.CreateScreen(MyPerGameSettings.GUI.ToolbarConfigScreen, 0, this, null);
                MyToolbarComponent.AutoUpdate = false;
                screen.Closed += delegate(MyGuiScreenBase source, bool isUnloading)
                {
                    MyToolbarComponent.AutoUpdate = true;
                    var obj = MyToolbarComponent.CurrentToolbar.GetObjectBuilder();
                    MyMultiplayer.RaiseEvent(this, x => x.ChangeActions, obj);
                };
                MyGuiSandbox.AddScreen(screen);
            }
        }

        /// <summary>
        /// Replaces the waypoint actions toolbar with the received one; the server validates the
        /// sender for access and big ownership.
        /// </summary>
        [Reliable]
        [Server(ValidationType.Access | ValidationType.BigOwner)]
        [Broadcast]
        private void ChangeActions(MyObjectBuilder_Toolbar toolbar)
        {
            m_waypointActionsToolbar = new MyToolbar(MyToolbarType.ButtonPanel, 2, 10);
            m_waypointActionsToolbar.Init(toolbar, this, false);
        }

        /// <summary>
        /// Returns the selected GPS hash only while the local player still has that GPS; otherwise
        /// it returns 0.
        /// </summary>
        int GetSelectedGpsHash(MyDefensiveCombatBlock combatBlock)
        {
            var selectedGpsHash = combatBlock.m_selectedGpsHash.Value;
            if (!selectedGpsHash.HasValue)
                return 0;
            var gps = MySession.Static.Gpss.GetGps(MySession.Static.LocalPlayerId, selectedGpsHash.Value.Hash);
            if (gps == null)
                return 0;
            return selectedGpsHash.Value.Hash;
        }

        /// <summary>
        /// Builds extra entries for the flee-to selector. A saved-GPS entry is added when the
        /// stored position matches none of the local player's GPS coordinates. A saved-beacon
        /// placeholder with null data is added when the chosen beacon is not among the items, and
        /// the custom-position entry when custom coordinates are in use. Returns null instead of an
        /// empty list.
        /// </summary>
        static List<Tuple<string, object>> CustomPositions(MyDefensiveCombatBlock combatBlock, List<Tuple<string, object>> items)
        {
            var selectedGpsHash = combatBlock.m_selectedGpsHash.Value;
            var list = new List<Tuple<string, object>>();
            if (selectedGpsHash.HasValue)
            {
                List<VRage.Game.ModAPI.IMyGps> gpsList = new List<VRage.Game.ModAPI.IMyGps>();
                MySession.Static.Gpss.GetGpsList(MySession.Static.LocalPlayerId, gpsList);
                bool any = false;
                foreach (VRage.Game.ModAPI.IMyGps item in gpsList)
                {
                    if (selectedGpsHash.Value.Position == item.Coords)
                    {
                        any = true;
                    }
                }

                if (!any)
                {
                    list.Add(new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_SavedGps)+selectedGpsHash.Value.Name, selectedGpsHash.Value));
                }
            }

            if (combatBlock.m_selectedBeaconEntityId.Value != 0)
            {
                bool found = false;
                foreach (var item in items)
                {
                    // Items whose data is a data broadcaster are matched to the selected beacon by
                    // entity id.
                    if ((item.Item2 as MyDataBroadcaster) is MyDataBroadcaster b && b.Entity.EntityId == combatBlock.m_selectedBeaconEntityId.Value)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    list.Add(new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.DisplayName_DefensiveBasicMission_SavedBeacon), null));    
                }
                    
            }

            if (combatBlock.m_useCustomFleeCoordinates)
            {
                list.Add(combatBlock.m_customPositionTuple);
            }

            if (list.Count != 0)
                return list;
            return null;
        }

        /// <summary>
        /// Picks the entry shown as selected: the custom-position entry first, then the saved-GPS
        /// entry when the stored position matches none of the local player's GPS points. Otherwise
        /// it returns null.
        /// </summary>
        static Tuple<string, object> GetSelectedCustomPosition(MyDefensiveCombatBlock combatBlock)
        {
            if (combatBlock.m_useCustomFleeCoordinates)
            {
                return combatBlock.m_customPositionTuple;
            }

            var selectedGpsHash = combatBlock.m_selectedGpsHash.Value;
            if (selectedGpsHash.HasValue)
            {
                List<VRage.Game.ModAPI.IMyGps> gpsList = new List<VRage.Game.ModAPI.IMyGps>();
                MySession.Static.Gpss.GetGpsList(MySession.Static.LocalPlayerId, gpsList);
                bool any = false;
                foreach (VRage.Game.ModAPI.IMyGps item in gpsList)
                {
                    if (selectedGpsHash.Value.Position == item.Coords)
                    {
                        any = true;
                    }
                }

                if (!any)
                {
                    return new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_SavedGps)+selectedGpsHash.Value.Name, selectedGpsHash.Value);
                }
            }

            return null;
        }

        /// <summary>
        /// Applies the player's pick. Beacon id, GPS selection and the custom-coordinate flag are
        /// kept exclusive: each branch sets one and clears the other two. Entries with null data,
        /// such as the saved-beacon placeholder, change nothing.
        /// </summary>
        static void SelectedBeaconChanged(MyDefensiveCombatBlock block, List<MyGuiControlListbox.Item> selected)
        {
            if (selected.Count == 0)
                return;
            if (selected[0].UserData == null)
                return;
            
            if (selected[0].UserData is MyRadioBroadcaster b)
            {
                block.m_selectedBeaconEntityId.Value = b.Entity.EntityId;
                block.m_selectedGpsHash.Value = null;
                block.m_useCustomFleeCoordinates.Value = false;
            }
            else if (selected[0].UserData is MyGps g)
            {
                block.m_selectedGpsHash.Value = new GpsInfo
                {
                    Hash = g.Hash,
                    Name = g.Name,
                    Position = g.Coords
                };
                block.m_selectedBeaconEntityId.Value = 0;
                block.m_useCustomFleeCoordinates.Value = false;
            }
            else if (selected[0].UserData == block)
            {
                // Reached for the custom-position entry, whose data is the block itself.
                block.m_selectedGpsHash.Value = null;
                block.m_selectedBeaconEntityId.Value = 0;
                block.m_useCustomFleeCoordinates.Value = true;
            }
            else
            {
                // A GpsInfo comes from the saved-GPS entry built in CustomPositions.
                if (selected[0].UserData is GpsInfo info)
                {
                    block.m_selectedGpsHash.Value = info;
                    block.m_selectedBeaconEntityId.Value = 0;
                    block.m_useCustomFleeCoordinates.Value = false;
                }
            }
        }
        
        private void FillFleeTriggerList(ICollection<MyTerminalControlComboBoxItem> list)
        {
            list.Add(new MyTerminalControlComboBoxItem()
            {
                Key = (long)FleeTrigger.Always,
                Value = MySpaceTexts.DefensiveCombatBlock_FleeTrigger_Always
            });
            list.Add(new MyTerminalControlComboBoxItem()
            {
                Key = (long)FleeTrigger.Never,
                Value = MySpaceTexts.DefensiveCombatBlock_FleeTrigger_Never
            });
            list.Add(new MyTerminalControlComboBoxItem()
            {
                Key = (long)FleeTrigger.WhenTakingDamage,
                Value = MySpaceTexts.DefensiveCombatBlock_FleeTrigger_WhenTakingDamage
            });
            list.Add(new MyTerminalControlComboBoxItem()
            {
                Key = (long)FleeTrigger.WhenTargetLocked,
                Value = MySpaceTexts.DefensiveCombatBlock_FleeTrigger_WhenTargetLocked
            });
        }

        private void FillFleeModeList(ICollection<MyTerminalControlComboBoxItem> list)
        {
            list.Add(new MyTerminalControlComboBoxItem()
            {
                Key = (long)FleeMode.AwayFromTarget,
                Value = MySpaceTexts.DefensiveCombatBlock_FleeMode_AwayFromTarget
            });
            list.Add(new MyTerminalControlComboBoxItem()
            {
                Key = (long)FleeMode.ToGPSOrBeacon,
                Value = MySpaceTexts.DefensiveCombatBlock_FleeMode_ToGPSOrBeacon
            });
        }

        /// <summary>
        /// Always removes both handlers first, so repeated calls never attach them twice; they are
        /// attached again only when subscribed is true.
        /// </summary>
        private void SetSubscribedToEvents(bool subscribed)
        {
            CubeGrid.OnGridBlockDamaged -= FleeOnGridBlockDamaged;
            CubeGrid.OnTargetLocked -= FleeOnTargetLockChanged;

            if (subscribed)
            {
                CubeGrid.OnGridBlockDamaged += FleeOnGridBlockDamaged;
                CubeGrid.OnTargetLocked += FleeOnTargetLockChanged;
            }
        }

        /// <summary>
        /// The block counts as working only while m_isActive marks it as the active attack AI.
        /// </summary>
        protected override bool CheckIsWorking()
        {
            return base.CheckIsWorking() && m_isActive;
        }

        /// <summary>
        /// Handles a change of the grid's active AI component. For this block's attack component,
        /// the server switches combat state off and recomputes m_isActive. It drops any flee course
        /// if combat was active and the block is no longer active, and updates working state if
        /// m_isActive changed. For a movement component, the warning is recomputed, and an
        /// activated one starts fleeing under the Always trigger when an enemy is found.
        /// </summary>
        private void OnActiveAiComponentChanged(Sandbox.ModAPI.IMyAiBlockComponent activeComponent)
        {
            if (activeComponent.AiBlockType == MyAiBlockType.Attack && activeComponent.Entity == this)
            {
                if (Sync.IsServer) //logic only on server
                {
                    var combatStateActive = AiBlockSystem.CombatStateActive;
                    AiBlockSystem.SetCombatState(false);

                    var prevIsActive = m_isActive;
                    m_isActive = IsActive();
                    if (combatStateActive && !m_isActive)
                    {
                        CubeGrid?.GridSystems?.AiBlockSystem?.SetMovementWaypoints(null, false);
                        m_fleeWaypoint = null;
                    }

                    if (prevIsActive != m_isActive)
                        UpdateIsWorking();
                }
            }
            else if (activeComponent.AiBlockType == MyAiBlockType.Movement)
            {
                RecalculateErrorState();
                if (m_fleeTrigger == FleeTrigger.Always &&
                    m_searchEnemyComponent.FoundEnemy != null &&
                    activeComponent.IsActivated)
                {
                    Flee();
                }
            }
            SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Looks for a clear spot of the grid's radius, trying firstTryPosition first and then up
        /// to 29 random points on a sphere of the given radius around followPosition. Physically
        /// connected grids are ignored by the test. Returns null if all 30 attempts fail.
        /// </summary>
        private static Vector3D? GetAvailableSpaceInSpace(MyCubeGrid grid, Vector3D followPosition, Vector3D firstTryPosition, float radius, int maxAttempts = 30)
        {
            List<MyCubeGrid> connectedGrids = grid.GetConnectedGrids(GridLinkTypeEnum.Physical);
            float myRadius = (float)grid.PositionComp.WorldVolume.Radius;
            BoundingSphereD boundingSphere = new BoundingSphereD(followPosition, radius);
            Vector3D testPos = firstTryPosition;
            for (int i = 0; i < maxAttempts; i++)
            {
                Vector3D? vector3D = MyEntities.TestPlaceInSpace(testPos, myRadius, testEntity =>
                {
                    foreach (MyCubeGrid testGrid in connectedGrids)
                    {
                        if (testGrid == testEntity)
                        {
                            return true;
                        }
                    }
                    return false;
                }, true);
                if (vector3D.HasValue)
                {
                    return vector3D;
                }
                testPos = boundingSphere.RandomToUniformPointOnSphere(MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble());
            }
            return null;
        }
        
        /// <summary>
        /// Places the GPS/beacon flee waypoint. The target is pulled back by radius toward the
        /// movement AI's entity; for example, a point 5000 m away with a 50 m zone becomes one 4950
        /// m away on the same line. A free spot near it is used if found, else the point itself.
        /// The AI system then gets combat state, one-way flight and this single waypoint.
        /// </summary>
        private MyAutopilotWaypoint SetNextWaypoint(Vector3D followPosition, Sandbox.ModAPI.IMyAiBlockComponent myAiBlockComponent, float radius)
        {
            MyAiBlockSystem movementBlockSystem = AiBlockSystem;
            VRage.ModAPI.IMyEntity entity = myAiBlockComponent.Entity;
            followPosition -= (followPosition - entity.WorldMatrix.Translation).Normalized() * (double)radius;
            // The search sphere's radius is the zone size, so alternatives stay within one zone of
            // the pulled-back point.
            Vector3D? availableSpaceInSpace = GetAvailableSpaceInSpace(CubeGrid, followPosition, followPosition, radius);
            if (!availableSpaceInSpace.HasValue)
            {
                availableSpaceInSpace = followPosition;
            }

            if (availableSpaceInSpace.HasValue)
            {
                var position = new MyAutopilotWaypoint(availableSpaceInSpace.Value, "") { SerializeForCopy = false };
                movementBlockSystem.SetCombatState(true);
                movementBlockSystem.SetMovementFlightMode(FlightMode.OneWay);
                movementBlockSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint> { position }, false);
                return position;
            }

            return null;
        }

        /// <summary>
        /// Returns true for every id, so GetFleeCoordinates accepts any existing entity.
        /// </summary>
        public bool HasAntennaWithId(long entityId)
        {
            return true;
        }

        /// <summary>
        /// In flee-away mode, reaching the current flee waypoint generates the next leg from the
        /// last known enemy position at once. In GPS/beacon mode, reaching it ends the flee.
        /// </summary>
        private void FleeOnWaypointReached(MyAutopilotWaypoint obj)
        {
            if (m_fleeMode.Value == FleeMode.AwayFromTarget)
            {
                // The coordinates must match the current flee waypoint, so reaching any other
                // waypoint does not advance the path.
                if (MyAutopilotWaypoint.AreEqualByResultCoordinates(obj, m_fleeWaypoint) && m_fleeWaypoint != null && m_lastKnownEnemyPosition != null)
                {
                    m_lastTimeAwayFromTargetFleeWPGenerated = MySession.Static.ElapsedGameTime;
                    var waypoints = GenerateNextFleeAwayWaypoints(m_lastKnownEnemyPosition.Value);
                    AiBlockSystem.SetMovementWaypoints(waypoints, false);
                    m_fleeWaypoint = waypoints.Count > 0 ? waypoints[0] : null;
                }
            }
            else
            {
                if (MyAutopilotWaypoint.AreEqualByResultCoordinates(obj, m_fleeWaypoint) && m_fleeWaypoint != null)
                {
                    m_fleeWaypoint = null;
                }
            }
        }

        /// <summary>
        /// Drops flee state when something else replaces the movement waypoints: a list of any
        /// length other than one, or a single waypoint at other coordinates. A null list, or no
        /// current flee waypoint, is ignored.
        /// </summary>
        private void FleeOnWaypointsChanged(List<MyAutopilotWaypoint> obj, bool continueOnCurrentCourse = false, bool continueOnReversedCourse = false)
        {
            if (m_fleeWaypoint == null || obj == null)
                return;
            
            if (obj.Count != 1)
            {
                m_fleeWaypoint = null;
                return;
            }

            if (!MyAutopilotWaypoint.AreEqualByResultCoordinates(obj[0], m_fleeWaypoint))
            {
                m_fleeWaypoint = null;
            }
        }

        /// <summary>
        /// Flees only when an enemy is found and the trigger is WhenTargetLocked; the character
        /// argument is not used.
        /// </summary>
        private void FleeOnTargetLockChanged(VRage.Game.ModAPI.IMyCharacter obj)
        {
            if (m_searchEnemyComponent.FoundEnemy != null && m_fleeTrigger.Value == FleeTrigger.WhenTargetLocked)
            {
                Flee(false);
            }
        }

        /// <summary>
        /// Flees only when an enemy is found and the trigger is WhenTakingDamage; the damage
        /// arguments are not used.
        /// </summary>
        private void FleeOnGridBlockDamaged(VRage.Game.ModAPI.IMySlimBlock arg1, float arg2, MyHitInfo? arg3, long arg4)
        {
            if (m_searchEnemyComponent.FoundEnemy != null && m_fleeTrigger.Value == FleeTrigger.WhenTakingDamage)
            {
                Flee(false);
            }
        }

        /// <summary>
        /// Fires the toolbar once per state change: slot 0 actions when an enemy is found, slot 1
        /// when it is lost. Repeating the stored state does nothing.
        /// </summary>
        private void TriggerToolbar(bool isActive)
        {
            if (m_prevToolbarState == isActive || m_waypointActionsToolbar == null)
            {
                return;
            }
            m_prevToolbarState = isActive;
            if (isActive)
            {
                //switch ractions to attack
                m_waypointActionsToolbar.ActivateAllItemsAtSlot(0, false, false, false, true);
            }
            else
            {
                //switch actions to default
                m_waypointActionsToolbar.ActivateAllItemsAtSlot(1, false, false, false, true);
            }
        }

        /// <summary>
        /// A new target under the Always trigger starts fleeing. Toolbar switching and clearing run
        /// only for search results while this block is the active attack AI. Losing the target then
        /// clears combat waypoints but keeps evasive maneuvers.
        /// </summary>
        private void OnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
        {
            if (neww != null && m_fleeTrigger.Value == FleeTrigger.Always)
            {
                Flee(false);
            }
            if (fromSearch && IsActive())
            {
                TriggerToolbar(neww != null);
            }
            if (neww == null && IsActive() && fromSearch)
            {
                ClearAiBlockSettings(false);
            }
            SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Starts a flee and refreshes working state first. Without force, it needs a found enemy,
        /// a working server and no flee in progress; with or without force, it needs an active
        /// movement AI. GPS/beacon mode flies to the resolved coordinates with the waypoint zone as
        /// radius. Flee-away mode records the enemy, turns combat state on and hands over generated
        /// waypoints.
        /// </summary>
        public void Flee(bool force = false)
        {
            UpdateIsWorking();
            if ((m_searchEnemyComponent.FoundEnemy != null && CheckCanScan() && m_fleeWaypoint == null) || force)
            {
                var myAiBlockComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement);
                if (myAiBlockComponent != null)
                {
                    if (m_fleeMode == FleeMode.ToGPSOrBeacon)
                    {
                        Vector3D? followPosition = GetFleeCoordinates();
                        if (followPosition != null && myAiBlockComponent != null && IsWorking) 
                        {
                            m_fleeWaypoint = SetNextWaypoint(followPosition.Value, myAiBlockComponent, m_waypointZoneSize.Value);
                        }
                    }
                    else
                    {
                        // Recording position and time lets FleeAwayFromTargetLogic continue from
                        // here and wait a full interval before the next set.
                        m_lastKnownEnemyPosition = Enemy.WorldMatrix.Translation;
                        m_lastTimeAwayFromTargetFleeWPGenerated = MySession.Static.ElapsedGameTime;
                        var waypoints = GenerateNextFleeAwayWaypoints(m_lastKnownEnemyPosition.Value);
                        AiBlockSystem.SetCombatState(true);
                        AiBlockSystem.SetMovementWaypoints(waypoints, false);
                        m_fleeWaypoint = waypoints.Count > 0 ? waypoints[0] : null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Resolves the flee target in priority order: custom coordinates first, then the selected
        /// GPS, then the selected beacon entity's position. For the GPS it uses live coordinates if
        /// the GPS still exists, else the position stored with the selection. Returns null when
        /// nothing is set or the beacon entity is gone.
        /// </summary>
        private Vector3D? GetFleeCoordinates()
        {
            if (m_useCustomFleeCoordinates.Value)
            {
                return m_customFleeCoordinates.Value;
            }
            if (m_selectedGpsHash.Value.HasValue)
            {
                // The GPS is looked up by hash on each call, so its current coordinates are used.
                var activeGps = MySession.Static.Gpss.GetGps(m_selectedGpsHash.Value.Value.Hash);
                if (activeGps != null)
                {
                    return activeGps.Coords;
                }
                else
                {
                    return m_selectedGpsHash.Value.Value.Position;
                }
            }
            if (m_selectedBeaconEntityId.Value != 0)
            {
                // The beacon entity is looked up on each call, so its current position is
                // returned.
                var ent = MyEntities.GetEntityById(m_selectedBeaconEntityId);
                if (ent == null)
                {
                    return null;
                }
                if (!HasAntennaWithId(m_selectedBeaconEntityId.Value))
                {
                    return null;
                }
                return ent.WorldMatrix.Translation;
            }
            return null;
        }

        /// <summary>
        /// Flees even with no found enemy or a flee already in progress; the waypoint zone size
        /// handler uses it.
        /// </summary>
        public void ForceFlee()
        {
            Flee(true);
        }
    }
}
