/*
 * Adds a "stay at range" attack pattern to an AI combat block: while an enemy is targeted, it
 * steers the grid so that its distance to the enemy stays between a minimal and a maximal
 * distance, and it can also make random evasive moves. The distances and the evasive flag are
 * synced values edited through terminal sliders and a checkbox, and they are restored from the
 * object builder when the component is added. On the server, grid events (a waypoint reached, a
 * target changed, the grid moved, the minimal height changed, a setting changed) all lead into
 * DoLogic. DoLogic compares the current or planned position with the distance band and calls
 * KeepDistance, which builds a single one-way waypoint through GenerateWaypointInner. The AI block
 * system can also call GenerateWaypoint itself as its custom waypoint adjuster, and that shares
 * the out-of-range throttle state with DoLogic.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Planet;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.Network;
using VRage.ObjectBuilder;
using VRage.Sync;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{


    /// <summary>
    /// Component tied to a combat block; it holds the distance band, the current waypoint and
    /// throttle state, and it registers the terminal controls for its pattern.
    /// </summary>
    [MyComponentType(typeof(MyOffensiveCombatStayAtRange), typeof(Sandbox.ModAPI.IMyOffensiveCombatStayAtRange), typeof(Sandbox.ModAPI.Ingame.IMyOffensiveCombatStayAtRange))]
    [MyComponentBuilder(typeof(MyObjectBuilder_OffensiveCombatStayAtRange), true)]
    public class MyOffensiveCombatStayAtRange : MyOffensiveWithWeaponsAndFacingCombatComponent, Sandbox.ModAPI.IMyOffensiveCombatStayAtRange
    {
        /// <summary>
        /// Frame window during which DoLogic is skipped after an out-of-range waypoint was
        /// produced, unless evasive mode is on.
        /// </summary>
        private const long OUT_OF_RANGE_WAYPOINT_MAX_FRAMES_INTERVAL = 300;

        /// <summary>
        /// Narrows the distance band when a new position is searched near a planet, so for a band
        /// of 100 to 300 m new points are sought between 100.4 and 299.6 m.
        /// </summary>
        private const float ALLOWED_DEVIATION = 0.4f;
        /// <summary>
        /// Widens the band when an existing position is checked, so a band of 100 to 300 m accepts
        /// 99.5 to 300.5 m; being looser than the placement margin, it keeps a freshly placed
        /// waypoint from failing the check at once.
        /// </summary>
        private const float ALLOWED_DEVIATION2 = 0.5f;

        public override string ComponentTypeDebugString => "OffensiveCombatStayAtRange";
        public override MyStringId AttackPatternTooltip => MySpaceTexts.CombatBlock_Tooltip_StayAtRange;
        public override MyStringId AttackPatternName => MySpaceTexts.OffensiveCombatStayAtRange_PatternName;

        private MyOffensiveCombatStayAtRangeDefinition m_componentDefinition;
        /// <summary>
        /// Builder kept from Deserialize until OnAddedToContainer applies it; the facing and
        /// selected-weapon getters also read it while it is set.
        /// </summary>
        private MyObjectBuilder_OffensiveCombatStayAtRange m_deserializeBuilder;
        private readonly Sync<float, SyncDirection.BothWays> m_minimalDistance;
        private readonly Sync<float, SyncDirection.BothWays> m_maximalDistance;
        private readonly Sync<bool, SyncDirection.BothWays> m_evasiveManeuvers;
        /// <summary>
        /// Waypoint most recently generated for this pattern; null means DoLogic takes the branch
        /// that measures the flight block's own position instead.
        /// </summary>
        private MyAutopilotWaypoint m_waypoint;
        /// <summary>
        /// Gameplay frame of the last evasive waypoint, compared against the evasive interval in
        /// DoLogic.
        /// </summary>
        private int m_lastEvasiveManeuver;
        private float m_evasiveManeuverDistance;

        /// <summary>
        /// Set whenever a waypoint was built by a fallback or space search, or none was found;
        /// together with the frame below it throttles DoLogic.
        /// </summary>
        private bool m_lastWaypointWasOutOfRange;
        private long m_lastOutOfRangeWaypointFrame;

        public float EvasiveManeuverDistance => m_evasiveManeuverDistance;

        public bool EvasiveManeuvers
        {
            get { return m_evasiveManeuvers.Value; }
            set { m_evasiveManeuvers.Value = value; }
        }

        public Base6Directions.DirectionFlags FacingPriority { get; set; }

        public float MaximalDistance
        {
            get { return m_maximalDistance.Value; }
            set { m_maximalDistance.Value = value; }
        }

        public float MinimalDistance
        {
            get { return m_minimalDistance.Value; }
            set { m_minimalDistance.Value = value; }
        }

        /// <summary>
        /// Expects the definition to be an MyOffensiveCombatStayAtRangeDefinition; the cast result
        /// is dereferenced right away.
        /// </summary>
        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyOffensiveCombatStayAtRangeDefinition;
            AttackPatternId = m_componentDefinition.UniqueSelectionId;
            m_updateInterval = m_componentDefinition.UpdateIntervalInFrames;
        }

        /// <summary>
        /// Returns no facing flags when there is no pending builder.
        /// </summary>
        protected override Base6Directions.DirectionFlags GetFacingFromObjectBuilder()
        {
            return m_deserializeBuilder?.FacingPriority ?? (Base6Directions.DirectionFlags)0;
        }

        /// <summary>
        /// Defaults from the definition are written first, then overridden by saved values if a
        /// builder is pending.
        /// </summary>
        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            m_minimalDistance.Value = m_componentDefinition.DefaultMinimalDistance;
            m_maximalDistance.Value = m_componentDefinition.DefaultMaximalDistance;
            m_evasiveManeuvers.Value = false;
            m_evasiveManeuverDistance = m_componentDefinition.EvasiveManeuverDistance;

            m_minimalDistance.ValidateRange(m_componentDefinition.MinMinimalDistance, m_componentDefinition.MaxMinimalDistance);
            m_maximalDistance.ValidateRange(m_componentDefinition.MinMaximalDistance, m_componentDefinition.MaxMaximalDistance);

            // Saved distances are clamped to the definition's ranges and the maximum is raised to
            // at least min plus 1, so a saved min of 200 with max 150 loads as 200 and 201.
            if (m_deserializeBuilder != null)
            {
                float minDist = MathHelper.Clamp(m_deserializeBuilder.MinimalDistance, m_componentDefinition.MinMinimalDistance, m_componentDefinition.MaxMinimalDistance);
                float maxDist = MathHelper.Clamp(m_deserializeBuilder.MaximalDistance, m_componentDefinition.MinMaximalDistance, m_componentDefinition.MaxMaximalDistance);

                if (maxDist < minDist + 1)
                {
                    maxDist = minDist + 1;
                }

                m_minimalDistance.Value = minDist;
                m_maximalDistance.Value = maxDist;
                m_facingMode.Value = m_deserializeBuilder.FacingMode;
                m_evasiveManeuvers.Value = m_deserializeBuilder.EvasiveManeuvers;
                
                // Dropped once applied, so the saved values are not applied a second time.
                m_deserializeBuilder = null;
            }

            m_searchEnemyComponent = Entity.Components.Get<MySearchEnemyComponent>();
            // Only the server subscribes to value changes and grid AI events, because DoLogic and
            // the waypoint work run only on the server.
            if (Sync.IsServer)
            {
                m_minimalDistance.ValueChanged += OnMinimalMaximalValueChanged;
                m_maximalDistance.ValueChanged += OnMinimalMaximalValueChanged;
                m_evasiveManeuvers.ValueChanged += OnEvasiveManeuversChanged;
                AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
                AiBlockSystem.MovementBlockMinHeightAboveTerrainChanged += AiBlockSystemOnMovementBlockMinHeightAboveTerrainChanged;
                
                m_facingMode.ValueChanged += FacingModeOnValueChanged;
            }

            // Fills the flight block status text with the current state once setup is done.
            UpdateSbForFlightBlock();
        }

        private void FacingModeOnValueChanged(SyncBase obj)
        {
            DoLogic();
        }

        /// <summary>
        /// Moves the waypoint-reached and min-height handlers from the old grid's AI block system
        /// to the current grid's.
        /// </summary>
        public override void OnCubeGridChanged(MyCubeGrid oldGrid)
        {
            base.OnCubeGridChanged(oldGrid);
            oldGrid.GridSystems.AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
            oldGrid.GridSystems.AiBlockSystem.MovementBlockMinHeightAboveTerrainChanged -= AiBlockSystemOnMovementBlockMinHeightAboveTerrainChanged;
            AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
            AiBlockSystem.MovementBlockMinHeightAboveTerrainChanged += AiBlockSystemOnMovementBlockMinHeightAboveTerrainChanged;
        }

        /// <summary>
        /// A new minimal height can make a new waypoint reachable, so the out-of-range throttle is
        /// lifted before DoLogic runs again.
        /// </summary>
        private void AiBlockSystemOnMovementBlockMinHeightAboveTerrainChanged(float newValue)
        {
            m_lastWaypointWasOutOfRange = false;
            DoLogic();
        }

        /// <summary>
        /// Call when the block can work changes and on activated changed.
        /// </summary>
        private void UpdateCustomAdjustWaypointFunctionSubscription(Sandbox.ModAPI.IMyAiBlockComponent obj)
        {
            MyAiBlockSystem controllingBehavior = AiBlockSystem;
            if (controllingBehavior == null)
            {
                return;
            }
            if (obj != null)
            {
                if (obj.AiBlockType == MyAiBlockType.FlightBlock)
                {
                    if (obj.IsActivated && CanWork)
                    {
                        controllingBehavior.SetCustomAdjustWaypointAboveMinHeightFunction(GenerateWaypoint);
                    }
                    else
                    {
                        controllingBehavior.SetCustomAdjustWaypointAboveMinHeightFunction(null);
                    }
                }
                else
                {
                    if (CanWork)
                    {
                        controllingBehavior.SetCustomAdjustWaypointAboveMinHeightFunction(GenerateWaypoint);
                    }
                    else
                    {
                        controllingBehavior.SetCustomAdjustWaypointAboveMinHeightFunction(null);
                    }
                }
                
            }
        }

        
        /// <summary>
        /// After the subscription update, DoLogic runs only if this component can work, is active,
        /// and the changed component is an activated flight block.
        /// </summary>
        protected override void AiBlockSystemOnIsActiveComponentChanged(Sandbox.ModAPI.IMyAiBlockComponent obj)
        {
            base.AiBlockSystemOnIsActiveComponentChanged(obj);
            UpdateCustomAdjustWaypointFunctionSubscription(obj);
            if (!CanWork)
            {
                return;
            }

            if (IsActive() && obj.IsActivated && obj.AiBlockType == MyAiBlockType.FlightBlock)
            {
                DoLogic();
            }

            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Forgets the waypoint and throttle flag and removes the custom waypoint adjuster before
        /// the base class clears its settings.
        /// </summary>
        protected override void ClearAiBlockSettingsInternal(bool isFlightMovementClear)
        {
            m_lastWaypointWasOutOfRange = false;
            m_waypoint = null;
            AiBlockSystem.SetCustomAdjustWaypointAboveMinHeightFunction(null);
            base.ClearAiBlockSettingsInternal(isFlightMovementClear);
        }


        /// <summary>
        /// The position handler is always removed first and only added back when the component can
        /// work, so it is never attached twice.
        /// </summary>
        protected override void OnCanWorkChanged(bool canWork)
        {
            base.OnCanWorkChanged(canWork);
            if (AiBlockSystem != null)
            {
                UpdateCustomAdjustWaypointFunctionSubscription(AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FlightBlock));
            }

            Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;

            if (canWork)
            {
                Grid.PositionComp.OnPositionChanged += PositionCompOnOnPositionChanged;

                DoLogic();
            }

            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// On the server a new target invalidates the old waypoint and throttle; precise rotation
        /// is turned off only when the target is lost.
        /// </summary>
        protected override void SearchEnemyComponentOnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
        {
            if (Sync.IsServer)
            {
                m_waypoint = null;
                m_lastWaypointWasOutOfRange = false;
                if (neww == null)
                {
                    AiBlockSystem.SetPreciseRotation(false);
                }
                base.SearchEnemyComponentOnTargetChanged(old, neww, fromSearch);
            }

            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Writes the flight block's status line, on the server only, when there is an enemy and
        /// the entity is a terminal block whose AI component is activated; if the block is not
        /// working the line is set to empty text.
        /// </summary>
        private void UpdateSbForFlightBlock(SyncBase obj = null)
        {
            if (Sync.IsServer && HasEnemy && Entity is MyTerminalBlock b 
                                && Entity.Components.TryGet<MyAiBlockComponent>(out var aiBlock)
                                && aiBlock.IsActivated)
            {
                if (b.IsWorking)
                {
                    b.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = new StringBuilder("");
                }
                
                StringBuilder info = new StringBuilder();

                string enemyName = "";
                // For an enemy block the grid's display name is shown; other entities use their
                // display name, then their Name if that is empty.
                if (Enemy is MyCubeBlock block)
                {
                    enemyName = block.CubeGrid.DisplayName;
                }
                else if (!string.IsNullOrEmpty(Enemy.DisplayName))
                {
                    enemyName = Enemy.DisplayName;
                }
                else
                {
                    enemyName = Enemy.Name;
                }

                if (!string.IsNullOrEmpty(enemyName) && b.IsWorking)
                {
                    info.AppendFormat(MySpaceTexts.FlightBlock_StayAtRange_StatusMessage_Keeping, enemyName);
                }
                
                b.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = info;
            }
        }

        /// <summary>
        /// Clears the stored waypoint only when the reached one is equal to it, keeps the grid
        /// turned toward the target, and with evasive mode on plans the next move at once.
        /// </summary>
        private void AiBlockSystemOnMovementWaypointReached(MyAutopilotWaypoint obj)
        {
            if (!CanWork)
            {
                return;
            }

            if (m_waypoint != null && obj != null && obj.Equals(m_waypoint))
            {
                m_waypoint = null;
            }
            
            var controllingBehavior = AiBlockSystem;
            if (controllingBehavior != null)
            {
                controllingBehavior.SetForceRotateToLookAt(true);
            }
            if (m_evasiveManeuvers.Value)
            {
                DoLogic();
            }
            UpdateSbForFlightBlock();
        }

        private void OnEvasiveManeuversChanged(SyncBase obj)
        {
            if (!CanWork)
            {
                return;
            }
            DoLogic();
        }

        /// <summary>
        /// Selecting this pattern resets the out-of-range throttle so DoLogic can act right away.
        /// </summary>
        protected override void OnSelectedChanged()
        {
            base.OnSelectedChanged();
            if (IsSelected)
            {
                m_lastOutOfRangeWaypointFrame = 0;
                m_lastWaypointWasOutOfRange = false;
            }

            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Server-side guard that keeps min at least 1 m below max, so min 300 with max 250 becomes
        /// 249, before the position is re-evaluated.
        /// </summary>
        private void OnMinimalMaximalValueChanged(SyncBase obj)
        {
            if (!CanWork)
            {
                return;
            }
            if (m_minimalDistance.Value > m_maximalDistance.Value - 1)
            {
                m_minimalDistance.Value = m_maximalDistance.Value - 1;
            }
            DoLogic();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Unsubscribes the target, evasive and waypoint-reached handlers before the base removal.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            m_searchEnemyComponent.TargetChanged -= SearchEnemyComponentOnTargetChanged;
            m_evasiveManeuvers.ValueChanged -= OnEvasiveManeuversChanged;
            AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
            base.OnBeforeRemovedFromContainer();
        }

        /// <summary>
        /// The base builder is cast to this pattern's builder type and then filled with the current
        /// synced settings and the list of selected weapons.
        /// </summary>
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var ob = base.Serialize(copy) as MyObjectBuilder_OffensiveCombatStayAtRange;
            ob.MinimalDistance = m_minimalDistance.Value;
            ob.MaximalDistance = m_maximalDistance.Value;
            ob.FacingPriority = m_facing.Value;
            ob.FacingMode = m_facingMode.Value;
            ob.EvasiveManeuvers = m_evasiveManeuvers.Value;
            ob.SelectedWeapons = new MySerializableList<long>(m_selectedWeapons.Value);
            return ob;
        }

        /// <summary>
        /// Only stores the builder; its values are applied later in OnAddedToContainer.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializeBuilder = builder as MyObjectBuilder_OffensiveCombatStayAtRange;
        }

        /// <summary>
        /// Returns null when there is no pending builder.
        /// </summary>
        protected override List<long> GetSelectedWeaponsFromOB()
        {
            return m_deserializeBuilder?.SelectedWeapons;
        }

        protected override float GetAngleAllowedToShoot()
        {
            return m_componentDefinition.AngleAllowedToShoot;
        }

        /// <summary>
        /// When the tracked enemy moves, the out-of-range throttle is lifted so DoLogic may look
        /// for a new position.
        /// </summary>
        protected override void PositionCompOnOnPositionChanged(MyPositionComponentBase obj)
        {
            if (obj.Entity == m_searchEnemyComponent.FoundEnemy)
            {
                m_lastWaypointWasOutOfRange = false;
            }
            base.PositionCompOnOnPositionChanged(obj);
        }

        /// <summary>
        /// Server-only core step: aims at the enemy, updates weapon firing and facing, then decides
        /// whether a new waypoint is needed.
        /// </summary>
        protected override void DoLogic(MyEntity entity)
        {
            if (!Sync.IsServer)
            {
                return;
            }
            if (!CanWork)
            {
                return;
            }

            // Skips work for up to 300 frames after an out-of-range waypoint unless evasive mode
            // is on; with a frame counter of 1000 and the last such waypoint at 800, this returns
            // until frame 1100.
            if (m_lastWaypointWasOutOfRange && !m_evasiveManeuvers
                                          && MySession.Static.GameplayFrameCounter - m_lastOutOfRangeWaypointFrame <
                                          OUT_OF_RANGE_WAYPOINT_MAX_FRAMES_INTERVAL)
            {
                return;
            }

            if (entity == null)
            {
                return;
            }

            // Without an active flight block there is nothing to steer, so forced look-at is
            // switched off.
            var ownerEntity = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FlightBlock)?.Entity;

            if (ownerEntity == null)
            {
                AiBlockSystem.SetForceRotateToLookAt(false);
                return;
            }

            Vector3D enemyPosition = entity.PositionComp.WorldMatrixRef.Translation;
            // Squared distance from this block to the enemy, passed to SetWeaponsShooting as it
            // is.
            var distance = (enemyPosition - Entity.WorldMatrix.Translation).LengthSquared();
            AiBlockSystem.SetCustomLookAtInterceptor(GetPredictedPositionInterceptor);
            AiBlockSystem.SetForceRotateToLookAt(true);
            AiBlockSystem.SetPreciseRotation(true);

            // Firing is enabled only when the facing mode is 0 and a predicted enemy position is
            // present.
            SetWeaponsShooting(m_facingMode.Value == 0 && m_lastPredictedPosition.HasValue, distance, m_lastPredictedPosition);

            SetAiBlockFacing();

            // Band widened by ALLOWED_DEVIATION2; the bounds are squared below so they can be
            // compared with squared distances.
            var minDist = m_minimalDistance.Value - ALLOWED_DEVIATION2;
            var maxDist = m_maximalDistance.Value + ALLOWED_DEVIATION2;

            if (m_waypoint != null)
            {
                // A waypoint marked out of range is kept until something else clears the flag.
                if (!m_lastWaypointWasOutOfRange)
                {
                    var distToWp = (m_waypoint.Coords - enemyPosition).LengthSquared();
                    // A new waypoint is needed when the planned one is outside the band around the
                    // enemy, at or below the minimal height above terrain, or no longer set as the
                    // movement waypoint.
                    if ((distToWp < minDist * minDist || distToWp > maxDist * maxDist ||
                         MyPlanets.Static.GetHeightFromSurface(m_waypoint.Coords) <=
                         AiBlockSystem.MovementBlockMinHeightAboveTerrain 
                         || AiBlockSystem.GetMovementWaypoint() == null))
                    {
                        KeepDistance();
                    }
                }
            }
            else
            {
                
                var activeAiComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FlightBlock);
                if (activeAiComponent == null)
                {
                    return;
                }

                // With no waypoint, the flight block's own distance to the enemy is checked; with
                // a band of 100 to 300 m, a block 350 m away has a squared distance of 122500,
                // above 300.5² ≈ 90300, so KeepDistance runs.
                var distOwnerToEnemy = (activeAiComponent.Entity.WorldMatrix.Translation - enemyPosition).LengthSquared();
                if (distOwnerToEnemy < minDist * minDist || distOwnerToEnemy > maxDist * maxDist ||
                    MyPlanets.Static.GetHeightFromSurface(ownerEntity.WorldMatrix.Translation) <=
                    AiBlockSystem.MovementBlockMinHeightAboveTerrain)
                {
                    KeepDistance();
                }
                else if (m_evasiveManeuvers)
                {
                    // This branch is reached only with m_waypoint null, so the first test holds
                    // and an evasive waypoint is made each time the owner is inside the band with
                    // evasive mode on; the frame of that move is recorded.
                    if (m_waypoint == null ||
                        (MySession.Static.GameplayFrameCounter - m_lastEvasiveManeuver) >
                        MyFakes.OFFENSIVEBLOCK_STAYATRANGE_EVASIVEMANEUVERS_INTERVAL)
                    {
                        m_lastEvasiveManeuver = MySession.Static.GameplayFrameCounter;
                        KeepDistance(true);
                    }
                }
            }
        }

        /// <summary>
        /// Falls back to a fresh definition when the block lacks this component, so the slider
        /// limit and default lambdas always get a definition to read.
        /// </summary>
        private static MyOffensiveCombatStayAtRangeDefinition GetDefinition<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                return component.m_componentDefinition;
            }

            return new MyOffensiveCombatStayAtRangeDefinition();
        }

        /// <summary>
        /// Called when terminal controls are needed to be created.
        /// </summary>
        public override void CreateTerminalControls<T>()
        {
            CreateStaticTerminalControls<T>();
        }

        /// <summary>
        /// Create terminal control for the AiBlock.
        /// </summary>
        public static void CreateStaticTerminalControls<T>() where T : MyTerminalBlock
        {
            var minDist = new MyTerminalControlSlider<T>("OffensiveCombatStayAtRange_MinimalDistance", MySpaceTexts.OffensiveCombatStayAtRange_MinimalDistance_Title, MySpaceTexts.OffensiveCombatStayAtRange_MinimalDistance_Tooltip);
            minDist.SetLimits(b => GetDefinition(b).MinMinimalDistance, b => GetDefinition(b).MaxMinimalDistance);
            minDist.DefaultValueGetter = b => GetDefinition(b).DefaultMinimalDistance;
            minDist.Getter = GetMinRange;
            minDist.Setter = SetMinRange;
            // Shows the distance rounded to whole metres, such as "250 m".
            minDist.Writer = (b, result) => result.AppendDecimal(GetMinRange(b), 0).Append(" m");
            minDist.Visible = IsVisible<T, MyOffensiveCombatStayAtRange>;
            minDist.EnableActions();
            MyTerminalControlFactory.AddControl(minDist);

            var maxDist = new MyTerminalControlSlider<T>("OffensiveCombatStayAtRange_MaximalDistance", MySpaceTexts.OffensiveCombatStayAtRange_MaximalDistance_Title, MySpaceTexts.OffensiveCombatStayAtRange_MaximalDistance_Tooltip);
            maxDist.SetLimits(b => GetDefinition(b).MinMaximalDistance, b => GetDefinition(b).MaxMaximalDistance);
            maxDist.DefaultValueGetter = b => GetDefinition(b).DefaultMaximalDistance;
            maxDist.Getter = GetMaxRange;
            maxDist.Setter = SetMaxRange;
            maxDist.Writer = (b, result) => result.AppendDecimal(GetMaxRange(b), 0).Append(" m");
            maxDist.Visible = IsVisible<T, MyOffensiveCombatStayAtRange>;
            maxDist.EnableActions();
            MyTerminalControlFactory.AddControl(maxDist);

            var evasiveManeuvers = new MyTerminalControlCheckbox<T>("OffensiveCombatStayAtRange_EvasiveManeuvers", MySpaceTexts.OffensiveCombatStayAtRange_EvasiveManeuvers_Title, MySpaceTexts.OffensiveCombatStayAtRange_EvasiveManeuvers_Tooltip);
            evasiveManeuvers.Getter = GetEvasive;
            evasiveManeuvers.Setter = SetEvasive;
            evasiveManeuvers.Visible = IsVisible<T, MyOffensiveCombatStayAtRange>;
            evasiveManeuvers.EnableAction();
            evasiveManeuvers.EnableOnOffActions();
            MyTerminalControlFactory.AddControl(evasiveManeuvers);
            
            CreateFacingTerminalControls<T, MyOffensiveCombatStayAtRange>("StayAtRange");
            CreateWeaponTerminalControls<T, MyOffensiveCombatStayAtRange>("StayAtRange");
        }

        /// <summary>
        /// Pushes min down to 1 m below a new max that falls under it, so max set to 300 with min
        /// 500 leaves min at 299, then re-evaluates if the component can work.
        /// </summary>
        private static void SetMaxRange<T>(T b, float newValue) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                if (component.m_minimalDistance > newValue)
                {
                    component.m_minimalDistance.Value = newValue - 1;
                }
                component.m_maximalDistance.Value = newValue;
                if (component.CanWork)
                {
                    component.DoLogic();
                }
            }
        }

        /// <summary>
        /// Returns 0 when the block has no such component.
        /// </summary>
        private static float GetMaxRange<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                return component.m_maximalDistance;
            }

            return 0;
        }

        /// <summary>
        /// Raises max to 1 m above a new min that exceeds it, so min set to 800 with max 600 makes
        /// max 801.
        /// </summary>
        private static void SetMinRange<T>(T b, float newValue) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                if (newValue > component.m_maximalDistance)
                {
                    component.m_maximalDistance.Value = newValue + 1;
                }
                component.m_minimalDistance.Value = newValue;
                if (component.CanWork)
                {
                    component.DoLogic();
                }
            }
        }

        private static float GetMinRange<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                return component.m_minimalDistance;
            }

            return 0;
        }

        private static bool GetEvasive<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                return component.m_evasiveManeuvers.Value;
            }

            return false;
        }

        /// <summary>
        /// Only a real change is written and followed by ForceDoLogic.
        /// </summary>
        private static void SetEvasive<T>(T b, bool value) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatStayAtRange>(out var component))
            {
                bool oldValue = component.m_evasiveManeuvers.Value;
                if (value != oldValue)
                {
                    component.m_evasiveManeuvers.Value = value;
                    component.ForceDoLogic();
                }
            }
        }

        /// <summary>
        /// Builds a waypoint and gives it to the AI block system as its only waypoint in one-way
        /// mode with precise rotation, but only if one was found and the block is working.
        /// </summary>
        private void KeepDistance(bool evasive = false)
        {
            MyAiBlockSystem controllingBehavior = AiBlockSystem;
            if (controllingBehavior == null)
            {
                return;
            }

            m_waypoint = GenerateWaypointInner(evasive);
            if (m_waypoint != null && (Entity as MyCubeBlock).IsWorking)
            {
                controllingBehavior.SetMovementFlightMode(FlightMode.OneWay);
                controllingBehavior.SetPreciseRotation(true);
                controllingBehavior.SetMovementWaypoints(new List<MyAutopilotWaypoint> {m_waypoint});
            }
        }

        /// <summary>
        /// Used by the AI block system as its custom adjuster; a null result starts the
        /// out-of-range throttle, and the result replaces the stored waypoint either way.
        /// </summary>
        private MyAutopilotWaypoint GenerateWaypoint()
        {
            var waypoint = GenerateWaypointInner();
            if (waypoint == null)
            {
                m_lastWaypointWasOutOfRange = true;
                m_lastOutOfRangeWaypointFrame = MySession.Static.GameplayFrameCounter;
            }
            m_waypoint = waypoint;
            return waypoint;
        }

        /// <summary>
        /// Finds a position within the distance band around the enemy's grid; returns null with no
        /// target or no free spot.
        /// </summary>
        private MyAutopilotWaypoint GenerateWaypointInner(bool evasive = false)
        {
            MyEntity target = m_searchEnemyComponent.FoundEnemy;
            if (target == null)
            {
                return null;
            }

            // For an enemy block the whole grid is used as the target.
            MyEntity targetGridEntity = target is MyCubeBlock ? ((MyCubeBlock) target).CubeGrid : target;

            if (targetGridEntity == null)
            {
                return null;
            }
            
            Vector3 targetVelocity = targetGridEntity.Physics?.LinearVelocity ?? Vector3.Zero;

            // Predicts the target one update interval ahead, treating 60 frames as one second;
            // with a 60-frame interval and 100 m/s velocity the point lies 100 m ahead.
            Vector3D targetPosition = targetGridEntity.PositionComp.WorldMatrixRef.Translation + targetVelocity * (this.m_componentDefinition.UpdateIntervalInFrames / 60.0f);
            Vector3D blockPosition = this.Entity.PositionComp.WorldMatrixRef.Translation;
            float minDistance = this.m_minimalDistance.Value;
            float maxDistance = this.m_maximalDistance.Value;

            // Unit vector pointing from the target toward this block, used to place the first try
            // in space.
            Vector3D dirToTarget = (blockPosition - targetPosition);
            dirToTarget.Normalize();
            
            if (evasive)
            {
                // Picks a random direction from a cube of components in -1 to 1, normalised, and
                // moves the target point by the evasive distance along it.
                var randomPosition = new Vector3D( MyRandom.Instance.NextDouble() * 2 - 1,
	                MyRandom.Instance.NextDouble() * 2 - 1,
	                MyRandom.Instance.NextDouble() * 2 - 1);
                randomPosition.Normalize();
                targetPosition = targetPosition + randomPosition * m_evasiveManeuverDistance;
            }

            float minHeight = AiBlockSystem.MovementBlockMinHeightAboveTerrain;
            
            Vector3 gravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(targetPosition);
            Vector3D? position = null;
            // The planet search is used only with a positive minimal height and natural gravity at
            // the target point; otherwise the space search runs.
            if (minHeight > 0 && gravity != Vector3.Zero)
            {
                MyCubeGrid grid = (Entity as MyCubeBlock).CubeGrid;
                float gridBoundingRadius = (float) grid.PositionComp.WorldVolume.Radius;
                var mechanical = grid.GetConnectedGrids(GridLinkTypeEnum.Physical);
                
                // Searches near the planet for a point between the narrowed band bounds around the
                // target grid's current position, starting from this grid, above the minimal
                // height; a point is accepted when TestPlaceInSpace returns a place for the grid's
                // bounding radius.
                position = MyPlanets.Static.GetPointOnPlanetAboveSurfaceInSphere(Grid.PositionComp.WorldMatrixRef.Translation, targetGridEntity.PositionComp.WorldMatrixRef.Translation,
                    m_minimalDistance.Value + ALLOWED_DEVIATION, m_maximalDistance.Value - ALLOWED_DEVIATION, 0, true, 4, 4, 0, minHeight, 40,
                    pos => MyEntities.TestPlaceInSpace(pos, gridBoundingRadius,
                               testEntity =>
                               {
                                   // Predicate given to TestPlaceInSpace that matches only grids
                                   // physically connected to this block's grid.
                                   foreach (var connectedGrid in mechanical)
                                   {
                                       if (connectedGrid == testEntity)
                                       {
                                           return true;
                                       }
                                   }
                                   return false;
                               }) != null);

                // If that fails, any point above the surface in the band is tried, and the
                // waypoint is marked out of range to start the throttle.
                if (position == null)
                {
                    position = MyPlanets.Static.GetAnyOnPlanetAboveSurface(gravity, targetGridEntity.PositionComp.WorldMatrixRef.Translation,
                        m_minimalDistance.Value + ALLOWED_DEVIATION, m_maximalDistance.Value - ALLOWED_DEVIATION, minHeight,
                        pos => MyEntities.TestPlaceInSpace(pos, gridBoundingRadius,
                                   testEntity =>
                                   {
                                       foreach (var connectedGrid in mechanical)
                                       {
                                           if (connectedGrid == testEntity)
                                           {
                                               return true;
                                           }
                                       }

                                       return false;
                                   }) != null);
                    m_lastWaypointWasOutOfRange = true;
                    m_lastOutOfRangeWaypointFrame = MySession.Static.GameplayFrameCounter;
                }
            }
            else
            {
                // In space the first try sits at the middle of the band along the line toward this
                // block; with 100 and 300 m that is 200 m from the predicted target.
                float range = ((minDistance + maxDistance) / 2);
                position = GetAvailableSpaceInSpace((Grid as MyCubeGrid), targetPosition, (targetPosition + (double)range * dirToTarget), minDistance, maxDistance);
                // The space search always marks the waypoint as out of range, so DoLogic is
                // throttled after each one unless evasive mode is on.
                m_lastWaypointWasOutOfRange = true;
                m_lastOutOfRangeWaypointFrame = MySession.Static.GameplayFrameCounter;
            }

            if (position == null)
            {
                return null;
            }

            // The waypoint is excluded from copy serialization and does not ask for a corrected
            // rotation.
            MyAutopilotWaypoint waypoint = new MyAutopilotWaypoint(position.Value, "");
            waypoint.SerializeForCopy = false;
            waypoint.IsCorrectRotationNeeded = false;
            if (evasive)
            {
                // Evasive waypoints use a shorter stopping time multiplier.
                waypoint.StoppingTimeMultiplier = 0.3f;
            }
            return waypoint;
        }

        /// <summary>
        /// Tries the preferred position first, then random points on a sphere around followPosition
        /// with the given radius, up to maxAttempts times; returns the first position
        /// TestPlaceInSpace accepts, or null.
        /// </summary>
        private static Vector3D? GetAvailableSpaceInSpace(MyCubeGrid grid, Vector3D followPosition, Vector3D firstTryPosition,
            float radius, float minHeightAboveTerrain, int maxAttempts = 30)
        {
            var mechanical = grid.GetConnectedGrids(GridLinkTypeEnum.Physical);
            float gridBoundingRadius = (float) grid.PositionComp.WorldVolume.Radius;

            BoundingSphereD bsphere = new BoundingSphereD(followPosition, radius);

            Vector3D targetPosition = firstTryPosition;
            // targetPosition is where we ideally want to place the grid, but only if there is space for it...
            for (int i = 0; i < maxAttempts; i++)
            {
                Vector3D? position = MyEntities.TestPlaceInSpace(targetPosition, gridBoundingRadius,
                    testEntity =>
                    {
                        foreach (var connectedGrid in mechanical)
                        {
                            if (connectedGrid == testEntity)
                            {
                                return true;
                            }
                        }
                        return false;
                    });;

                if (position != null)
                {
                    return position;
                }

                // Random point on the sphere's surface, built from two uniform random numbers.
                targetPosition = bsphere.RandomToUniformPointOnSphere(MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble());
            }

            return null;
        }
    }
}
