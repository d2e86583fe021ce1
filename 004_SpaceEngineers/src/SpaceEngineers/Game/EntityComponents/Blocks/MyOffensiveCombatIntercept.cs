/*
 * Steers a combat AI block's grid toward its current enemy, in one of two guidance modes. Basic
 * guidance sets a single waypoint on the target's present position. Prediction guidance simulates
 * an intercept point from both grids' speeds and accelerations and installs UpdateThrust as the
 * flight system's custom movement function, which pushes along the direction cached by DoLogic.
 * The guidance mode and the collision-avoidance override are synced settings: they are persisted
 * by Serialize, and values stored by Deserialize are applied in OnAddedToContainer.
 * OnCanWorkChanged wires and unwires the handlers on the grid's AI block system, and the static
 * terminal controls read and write the same synced fields.
 */
using Havok;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Definitions;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Weapons;
using Sandbox.Graphics.TransparentGeometry;
using Sandbox.ModAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.ObjectBuilders.Definitions;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyOffensiveCombatIntercept), typeof(IMyOffensiveCombatIntercept), typeof(Sandbox.ModAPI.Ingame.IMyOffensiveCombatIntercept))]
    [MyComponentBuilder(typeof(MyObjectBuilder_OffensiveCombatIntercept), true)]
    public class MyOffensiveCombatIntercept : MyOffensiveCombatAbstractComponent, IMyOffensiveCombatIntercept
    {
        /// <summary>
        /// Set in Init and read in OnAddedToContainer for the default settings, so Init must run
        /// before the component is added to a container.
        /// </summary>
        private MyOffensiveCombatInterceptDefinition m_componentDefinition;

        /// <summary>
        /// Held from Deserialize until OnAddedToContainer, where its values are written after the
        /// defaults so that saved settings take their place.
        /// </summary>
        private MyObjectBuilder_OffensiveCombatIntercept m_deserializeBuilder;


        /// <summary>
        /// The selected guidance mode. On the server its changes run OnGuidanceTypeValueHasChanged.
        /// </summary>
        private readonly VRage.Sync.Sync<GuidanceType, VRage.Sync.SyncDirection.BothWays> m_guidanceType;
        /// <summary>
        /// The player's override setting. The value actually passed to the AI block system is
        /// m_overrideActiveCollisionAvoidance, which also requires CanWork.
        /// </summary>
        private readonly VRage.Sync.Sync<bool, VRage.Sync.SyncDirection.BothWays> m_overrideCollisionAvoidance;
        public bool m_overrideActiveCollisionAvoidance;
        /// <summary>
        /// True while UpdateThrust is registered with the AI block system. UpdateThrust unregisters
        /// itself as soon as it sees this false.
        /// </summary>
        private bool m_customMovementFunctionIsSetted;
        /// <summary>
        /// The previous forward acceleration, used as the base for the relative change in
        /// OnMovementBlockAccelerationChanged. It starts at 0, so the first nonzero value gives an
        /// infinite ratio and forces logic.
        /// </summary>
        private float m_lastMaxAcceleration;
        /// <summary>
        /// The effective override (user setting AND CanWork). The setter raises
        /// OverrideCollisionAvoidanceChanged with this entity's id only when the value really
        /// changes, so repeated writes of the same value are silent.
        /// </summary>
        public bool OverrideActiveCollisionAvoidance
        {
            get
            {
                return m_overrideActiveCollisionAvoidance;
            }
            set
            {
                if (m_overrideActiveCollisionAvoidance != value)
                {
                    m_overrideActiveCollisionAvoidance = value;
                    OverrideCollisionAvoidanceChanged?.Invoke(value, Entity.EntityId);
                }

            }
        }
        public event System.Action<bool, long> OverrideCollisionAvoidanceChanged;

        /// <summary>
        /// Copies the pattern id and update interval from the definition. The definition is also
        /// kept for the defaults applied when the component is added.
        /// </summary>
        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MyOffensiveCombatInterceptDefinition;
            AttackPatternId = m_componentDefinition.UniqueSelectionId;
            m_updateInterval = m_componentDefinition.UpdateInterval;
        }

        /// <summary>
        /// Writes the defaults first, then the saved values if any, so a loaded block keeps its
        /// saved guidance and override. The guidance handler is hooked only on the server, where
        /// DoLogic and the thrust function run.
        /// </summary>
        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            m_guidanceType.Value = m_componentDefinition.DefaultGuidance;
            m_overrideCollisionAvoidance.Value = m_componentDefinition.DefaultOverrideCollisionAvoidance;
            m_overrideCollisionAvoidance.ValueChanged += OnOverrideCollisionAvoidanceValueChanged;

            if (Sync.IsServer)
            {
                m_guidanceType.ValueChanged += OnGuidanceTypeValueHasChanged;
            }

            if (m_deserializeBuilder != null)
            {
                m_guidanceType.Value = m_deserializeBuilder.Guidance;
                m_overrideCollisionAvoidance.Value = m_deserializeBuilder.OverrideCollisionAvoidance;
            }
            UpdateSbForFlightBlock();
        }

        protected override void OnSelectedChanged()
        {
            base.OnSelectedChanged();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Server only: while an enemy exists and the AI block is activated, writes an
        /// "intercepting &lt;name&gt;" status into the grid's flight detail text. Without an enemy
        /// the existing text is left as it is. The unused SyncBase parameter gives it a
        /// sync-handler signature.
        /// </summary>
        private void UpdateSbForFlightBlock(VRage.Sync.SyncBase obj = null)
        {
            if (Sync.IsServer)
            {
                if (HasEnemy)
                {
                    if (Entity is MyCubeBlock cubeBlock)
                    {
                        if (Entity.Components.TryGet(out MyAiBlockComponent aiBlockComponent))
                        {
                            if (aiBlockComponent.IsActivated)
                            {
                                string displayName = "";
                                // Name lookup order: a block enemy shows its grid's name,
                                // otherwise the entity's display name, otherwise its Name. If all
                                // are empty, an empty message is stored.
                                if (Enemy is MyCubeBlock enemyBlock)
                                    displayName = enemyBlock.CubeGrid.DisplayName;
                                else if (!string.IsNullOrEmpty(Enemy.DisplayName))
                                    displayName = Enemy.DisplayName;
                                else
                                    displayName = Enemy.Name;

                                StringBuilder message = new StringBuilder();
                                if (!string.IsNullOrEmpty(displayName))
                                    message.AppendFormat(MySpaceTexts.FlightBlock_Intercept_StatusMessage_Intercepting, displayName);
                                cubeBlock.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = message;
                            }
                        }
                    }
                }             
            }
        }

        /// <summary>
        /// Detaches the handlers attached in OnAddedToContainer and OnCanWorkChanged. Removing a
        /// handler that was never added does nothing, so this is safe to run in any state.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            m_guidanceType.ValueChanged -= OnGuidanceTypeValueHasChanged;
            m_overrideCollisionAvoidance.ValueChanged -= OnOverrideCollisionAvoidanceValueChanged;
            Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;
            base.OnBeforeRemovedFromContainer();
        }

        /// <summary>
        /// Adds both synced settings to the builder produced by the base class. A copy keeps the
        /// current guidance and override.
        /// </summary>
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            MyObjectBuilder_OffensiveCombatIntercept objectBuilder = base.Serialize(copy) as MyObjectBuilder_OffensiveCombatIntercept;
            objectBuilder.Guidance = m_guidanceType.Value;
            objectBuilder.OverrideCollisionAvoidance = m_overrideCollisionAvoidance.Value;
            return objectBuilder;
        }

        /// <summary>
        /// Only stores the builder. The sync fields are written later, in OnAddedToContainer, after
        /// the defaults.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializeBuilder = builder as MyObjectBuilder_OffensiveCombatIntercept;
        }

        /// <summary>
        /// Resets this pattern's footprint on the AI block system: it removes the thrust function
        /// and releases the collision-avoidance override (false, id 0). Precise rotation is turned
        /// off only when flight movement itself is being cleared.
        /// </summary>
        protected override void ClearAiBlockSettingsInternal(bool isFlightMovementClear)
        {
            ClearCustomMovementFunction();
            AiBlockSystem.ForceCollisionAvoidanceDisable = new Tuple<bool, long>(false, 0);
            if (isFlightMovementClear)
            {
                AiBlockSystem.SetPreciseRotation(false);
            }

            base.ClearAiBlockSettingsInternal(isFlightMovementClear);
        }

        /// <summary>
        /// Server only, and skipped for preview grids. Handlers are first removed unconditionally
        /// and added back only when working, so toggling CanWork repeatedly never subscribes them
        /// twice.
        /// </summary>
        protected override void OnCanWorkChanged(bool canWork)
        {
            if (!Sync.IsServer || Grid.IsPreview)
                return;

            OverrideCollisionAvoidanceChanged -= AiBlockSystem.OnOverrideCollisionAvoidanceChanged;
            Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;
            base.OnCanWorkChanged(canWork);
            // Must follow base.OnCanWorkChanged, because the effective override depends on
            // CanWork.
            UpdateCollisionAvoidance();

            if (canWork)
            {
                // Pushes the current effective override with this block's id straight away, since
                // the event below only reports later changes.
                AiBlockSystem.ForceCollisionAvoidanceDisable = new Tuple<bool, long>(OverrideActiveCollisionAvoidance, Entity.EntityId);
                OverrideCollisionAvoidanceChanged += AiBlockSystem.OnOverrideCollisionAvoidanceChanged;
                Grid.PositionComp.OnPositionChanged += PositionCompOnOnPositionChanged;
            }
            if (canWork)
            {
                // Remove-then-add keeps exactly one subscription per handler even if this runs
                // twice with canWork true.
                AiBlockSystem.MovementBlockMaxSpeedChanged -= OnMaxSpeedLimitChanged;
                AiBlockSystem.MovementBlockMaxForwardAccelerationChanged -= OnMovementBlockAccelerationChanged;
                AiBlockSystem.MovementBlockMaxSpeedChanged += OnMaxSpeedLimitChanged;

                AiBlockSystem.MovementBlockMaxForwardAccelerationChanged += OnMovementBlockAccelerationChanged;
            }
            else
            {
                AiBlockSystem.MovementBlockMaxSpeedChanged -= OnMaxSpeedLimitChanged;
                AiBlockSystem.MovementBlockMaxForwardAccelerationChanged -= OnMovementBlockAccelerationChanged;
            }

            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Any change to the movement block's speed limit invalidates the intercept solution, so
        /// logic runs immediately.
        /// </summary>
        private void OnMaxSpeedLimitChanged(float maxSpeed)
        {
            ForceDoLogic();
        }

        /// <summary>
        /// Reacts to the relative change in acceleration. For example, 10 to 12 gives 0.2 and
        /// DoLogicSooner(5); 10 to 10.4 gives 0.04 and no call. The new value is stored either way,
        /// so a series of small steps below 5% never triggers a run.
        /// </summary>
        private void OnMovementBlockAccelerationChanged(float maxAcceleration)
        {
            float acceleration = System.Math.Abs(maxAcceleration - m_lastMaxAcceleration) / m_lastMaxAcceleration;


            if (acceleration > 0.25)
                ForceDoLogic();
            else if (acceleration > 0.15)
                DoLogicSooner(5);
            else if (acceleration > 0.1d)
                DoLogicSooner(3);
            else if (acceleration > 0.05d)
                DoLogicSooner(1);

            m_lastMaxAcceleration = maxAcceleration;

        }

        protected override void SearchEnemyComponentOnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
        {
            base.SearchEnemyComponentOnTargetChanged(old, neww, fromSearch);

            // Losing the target through search clears the waypoints and the movement function.
            // DoLogic registers the prediction function again once a new target is found.
            if (fromSearch && neww == null)
            {
                // In prediction mode with no function registered, there is nothing to remove.
                if (m_guidanceType.Value != GuidanceType.GuidancePrediction || m_customMovementFunctionIsSetted)
                {
                    ClearCustomMovementFunction();
                }

                if (Entity.Components.TryGet(out MyAiBlockComponent aiBlockComponent))
                {
                    // Waypoints are cleared only when the AI block is activated.
                    if (aiBlockComponent.IsActivated)
                        AiBlockSystem.SetMovementWaypoints(null, false);
                }

            }

            // Re-sends the override on every target change, so the AI block system stays tied to
            // this block's id while it works.
            if (CanWork)
            {
                AiBlockSystem.ForceCollisionAvoidanceDisable = new Tuple<bool, long>(OverrideActiveCollisionAvoidance, Entity.EntityId);
            }

            // Refreshes the status text so that it shows the new target's name.
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Estimates the time to reach the target when flying straight at it at maxProjectileSpeed.
        /// The closing velocity is the target's velocity minus that speed along the
        /// interceptor-to-target line, and GetTimeToIntercept solves for the time. The caller
        /// treats a negative result as no solution.
        /// </summary>
        private double CalculateTime(Vector3D targetPosition,
            Vector3D targetLinearVelocity,
            Vector3D interceptorPosition,
            float maxProjectileSpeed)
        {

            Vector3D distance = targetPosition - interceptorPosition;
            Vector3D relativeVelocity = targetLinearVelocity - Vector3D.Normalize(targetPosition - interceptorPosition) * maxProjectileSpeed;
            return MyLargeTurretTargetingSystem.MyPositionPrediction.GetTimeToIntercept(distance, relativeVelocity, (double)maxProjectileSpeed);
        }

        /// <summary>
        /// Server only. It needs a live entity and a target. Basic mode returns after setting the
        /// waypoint; prediction mode also enables precise rotation, the custom thrust function and
        /// a look-at point.
        /// </summary>
        protected override void DoLogic(MyEntity neww)
        {
            if (!Sync.IsServer)
                return;

            if (Entity == null)
                return;

            if (neww == null)
                return;

            Vector3D position = neww.PositionComp.WorldMatrixRef.Translation;

            if (m_guidanceType.Value == GuidanceType.GuidanceBasic)
            {
                // The waypoint has stopping time 0, is not serialized into copies and needs no
                // rotation correction, and flight mode is one-way, so the grid flies straight onto
                // the target's current position without braking.
                MyAutopilotWaypoint autopilotWaypoint = new MyAutopilotWaypoint(position, "");

                autopilotWaypoint.StoppingTimeMultiplier = 0;
                autopilotWaypoint.SerializeForCopy = false;
                autopilotWaypoint.IsCorrectRotationNeeded = false;
                AiBlockSystem.SetMovementFlightMode(Sandbox.ModAPI.Ingame.FlightMode.OneWay);
                AiBlockSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint>() { autopilotWaypoint }, false);

                return;
            }

            AiBlockSystem.SetPreciseRotation(true);

            // A block target has no body of its own here, so its velocity is read from its grid's
            // physics. A missing physics object counts as stationary.
            MyCubeBlock enemyBlock = neww as MyCubeBlock;
            Vector3D enemyVelocity = Vector3D.Zero;
            if (enemyBlock != null)
            {
                enemyVelocity = enemyBlock.CubeGrid.Physics?.LinearVelocity ?? Vector3D.Zero;
            }
            else
            {
                enemyVelocity = neww.Physics?.LinearVelocity ?? Vector3D.Zero;
            }

            Vector3D interceptorPosition = base.Entity.PositionComp.WorldMatrixRef.Translation;

            if (m_guidanceType.Value == GuidanceType.GuidancePrediction)
            {
                float gridMass = Grid.GetCurrentMass();
                // Turns force into acceleration, with a floor of 0.1. For example, 600000 N on
                // 200000 kg gives 3 m/s²; a tiny thrust still gives 0.1 so the simulation gets a
                // positive acceleration.
                var accelerationForGrid = System.Math.Max(0.1f, AiBlockSystem.MovementBlockMaxForwardAcceleration / gridMass);

                // The +1 keeps the assumed speed positive even when the speed limit is 0.
                var timeToIntercept = CalculateTime(neww.PositionComp.WorldMatrixRef.Translation,
                                                    enemyVelocity,
                                                    interceptorPosition,
                                                    AiBlockSystem.MovementBlockMaxSpeed + 1);


                // A negative time means no solution. Mapping it to MaxValue makes
                // AdjustMaxSimulations pick its cheapest tier.
                if (timeToIntercept < 0)
                    timeToIntercept = double.MaxValue;

                double AllowedDeviation;
                int MaxSimulationsInUpdate;

                AdjustMaxSimulations(MyFakes.OFFENSIVEBLOCK_INTERCEPT_MAX_SIMULATIONS, MyFakes.OFFENSIVEBLOCK_INTERCEPT_ALLOWED_DEVIATION,
                    timeToIntercept,
                    out AllowedDeviation,
                    out MaxSimulationsInUpdate);

                // The stopwatch exists only when debug drawing is on, and every later use is
                // behind the same flag.
                var watch = MyDebugDrawSettings.ENABLE_DEBUG_DRAW ? new System.Diagnostics.Stopwatch() : null;
                if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW)
                    watch.Start();
                // Simulates the grid as a projectile that starts at rest with initial speed 0,
                // accelerates at accelerationForGrid up to the speed limit, and has a range of
                // twice the search radius. It returns the aim point and fills result with the best
                // deviation and the predicted intercept.
                var interceptResult = MyLargeTurretTargetingSystem.MyPositionPrediction.GetTargetingCoordinatesForAcceleratingProjectiles(interceptorPosition,
                                                                                       Vector3D.Zero,
                                                                                       neww.PositionComp.WorldMatrixRef.Translation,
                                                                                       enemyVelocity,
                                                                                       0f,
                                                                                       accelerationForGrid,
                                                                                       AiBlockSystem.MovementBlockMaxSpeed,
                                                                                       m_searchEnemyComponent.GetSearchRadius() * 2, out var result,
                                                                                       AllowedDeviation,
                                                                                       MaxSimulationsInUpdate,
                                                                                       false);

                Vector3D directionToTarget = interceptResult - interceptorPosition;
                directionToTarget.Normalize();

                // The aim point is transformed as a position by the grid's inverse world matrix,
                // which gives the grid-local direction from the grid origin to the aim point that
                // UpdateThrust applies as thrust.
                Vector3D projectileDirection = Vector3D.Transform(interceptResult, Grid.PositionComp.WorldMatrixNormalizedInv);
                projectileDirection.Normalize();
                m_proNavDirection = (Vector3)projectileDirection;

                // Debug overlay: text with the time to intercept, the simulation budget, the
                // deviation and the elapsed milliseconds; a red line to the aim point; a yellow
                // line to the predicted intercept; and a sphere whose radius is the best
                // deviation.
                if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW)
                {
                    var elapsed = watch.Elapsed.TotalMilliseconds;
                    MyRenderProxy.DebugDrawText3D(interceptorPosition, $"TTI: {timeToIntercept}s Simulations:{MaxSimulationsInUpdate} Deviation:[{result.BestDeviationLenght} / {AllowedDeviation} m]  Elapsed:{elapsed}ms", Color.Yellow, 0.5f, true);
                    MyRenderProxy.DebugDrawLine3D(interceptorPosition, interceptResult, Color.Red, Color.Red, true);
                    MyRenderProxy.DebugDrawLine3D(interceptorPosition, result.PredictedInterceptPosition, Color.Yellow, Color.Yellow, true);
                    MyRenderProxy.DebugDrawSphere(result.PredictedInterceptPosition, (float)result.BestDeviationLenght, Color.Coral * 0.5f, 0.5f, true, false, true);
                }

                // Registered again on every prediction run, which also restores the flag after a
                // clear.
                SetCustomMovementFunction();

                // The waypoint lies 300 m beyond the aim point along the same line, so the aim
                // point sits on the path instead of being a place to stop at. The grid also looks
                // at this point.
                var projectedWaypoint = new MyAutopilotWaypoint(interceptResult + directionToTarget * 300, "");

                projectedWaypoint.SerializeForCopy = false;
                projectedWaypoint.StoppingTimeMultiplier = 0;
                projectedWaypoint.AdaptiveRotationSpeed = true;
                AiBlockSystem.SetMovementFlightMode(Sandbox.ModAPI.Ingame.FlightMode.OneWay);
                AiBlockSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint>() { projectedWaypoint }, false);
                AiBlockSystem.SetLookAtPosition(projectedWaypoint.Coords);
            }
        }

        /// <summary>
        /// Gives up accuracy for time on far targets. With original 100 and deviation 5: under 10 s
        /// gives 100 and 5; 15 s gives 80 and 10; 25 s gives 60 and 15; 45 s gives 40 and 20. The
        /// int cast truncates, so 7 × 0.6 becomes 4.
        /// </summary>
        public void AdjustMaxSimulations(int original, double originalDeviation, double timeToIntercept, out double deviation, out int maxSimulation)
        {
            if (timeToIntercept < 10)
            {
                maxSimulation = original;
                deviation = originalDeviation;
            }
            else if (timeToIntercept < 20)
            {
                maxSimulation = (int)(original * 0.8f);
                deviation = originalDeviation * 2;
            }
            else if (timeToIntercept < 30)
            {
                maxSimulation = (int)(original * 0.6f);
                deviation = originalDeviation * 3;
            }
            else
            {
                maxSimulation = (int)(original * 0.4f);
                deviation = originalDeviation * 4;
            }

        }


        /// <summary>
        /// The flag and the registration always change together. UpdateThrust relies on the flag to
        /// know whether it should still be active.
        /// </summary>
        private void SetCustomMovementFunction()
        {
            m_customMovementFunctionIsSetted = true;
            AiBlockSystem.SetCustomMovementFunction(UpdateThrust);
        }

        private void ClearCustomMovementFunction()
        {
            AiBlockSystem.SetCustomMovementFunction(null);
            m_customMovementFunctionIsSetted = false;
        }


        /// <summary>
        /// Custom movement callback from the AI block system. It unregisters itself if the block
        /// can't work, the flag is off, or guidance is no longer prediction. Otherwise it drives
        /// the thrusters directly with the cached direction.
        /// </summary>
        private void UpdateThrust(MyEntityThrustComponent thrustComponent, Vector3D delta, double maxSpeed,
                                        double stoppingTimeMultiplier, bool isDockingModeEnabled,
                                        bool isAlignedToGravity, bool isMinHeightAlignmentEnabled, double minHeightAboveTerrain)
        {
            if (!CanWork)
            {
                AiBlockSystem?.SetCustomMovementFunction(null);
                return;
            }

            if ((m_customMovementFunctionIsSetted == false))
            {
                AiBlockSystem?.SetCustomMovementFunction(null);
                return;
            }
            if (m_guidanceType.Value != GuidanceType.GuidancePrediction)
            {
                AiBlockSystem?.SetCustomMovementFunction(null);
                return;
            }


            // Squared comparison with no square root: a maxSpeed of 100 gives a threshold of
            // 10000. When over the limit, thrust is zeroed and dampeners slow the grid.
            if (Grid.Physics.LinearVelocity.LengthSquared() > maxSpeed * maxSpeed)
            {
                thrustComponent.AutoPilotControlThrust = Vector3.Zero;
                thrustComponent.AutoPilotControlThrustDampenersEnabled = true;
                thrustComponent.AutopilotEnabled = true;
                return;
            }

            thrustComponent.AutoPilotControlThrust = m_proNavDirection;
            // Dampeners are off while pushing, so they don't cancel the commanded thrust.
            thrustComponent.AutoPilotControlThrustDampenersEnabled = false;
            thrustComponent.AutopilotEnabled = true;
        }


        /// <summary>
        /// Notifies API subscribers, then drops the thrust function when the mode leaves prediction
        /// while this pattern is selected. This handler is hooked only on the server.
        /// </summary>
        private void OnGuidanceTypeValueHasChanged(VRage.Sync.SyncBase obj)
        {
            OnGuidanceTypeValueChangedInternal?.Invoke(this);
            if (m_guidanceType.Value != GuidanceType.GuidancePrediction && IsSelected)
            {
                ClearCustomMovementFunction();
            }
        }

        private void OnOverrideCollisionAvoidanceValueChanged(VRage.Sync.SyncBase obj)
        {
            UpdateCollisionAvoidance();
        }

        /// <summary>
        /// Recomputed when the setting changes and when CanWork changes. The property setter raises
        /// the event only on a real change.
        /// </summary>
        private void UpdateCollisionAvoidance()
        {
            OverrideActiveCollisionAvoidance = m_overrideCollisionAvoidance.Value && CanWork;
        }

        public override void CreateTerminalControls<T>()
        {
            CreateStaticTerminalControls<T>();
        }

        /// <summary>
        /// The controls are static and shared by every block of type T. Each getter and setter
        /// finds this component on the block, and the controls show only while this pattern is the
        /// selected one.
        /// </summary>
        public static void CreateStaticTerminalControls<T>() where T : MyTerminalBlock
        {
            var guidanceTypeCombobox = new MyTerminalControlCombobox<T>("OffensiveCombatIntercept_GuidanceType",
                                                                        MySpaceTexts.OffensiveCombatIntercept_GuidanceType_Title,
                                                                        MySpaceTexts.Blank, false)
            {
                ComboBoxContent = (arr) =>
                {
                    // Item keys are the enum values, so GetSelected and SetSelected convert
                    // directly between key and GuidanceType.
                    arr.Add(new MyTerminalControlComboBoxItem
                    {
                        Key = (int)GuidanceType.GuidanceBasic,
                        Value = MySpaceTexts.OffensiveCombatIntercept_GuidanceBasic
                    });
                    arr.Add(new MyTerminalControlComboBoxItem
                    {
                        Key = (int)GuidanceType.GuidancePrediction,
                        Value = MySpaceTexts.OffensiveCombatIntercept_GuidanceTargetPrediction
                    });
                }
            };
            guidanceTypeCombobox.Getter = (b) => GetSelected(b);
            guidanceTypeCombobox.Setter = (b, value) => SetSelected(b, value);
            guidanceTypeCombobox.Visible = IsVisible;
            // Limits serialized values to the GuidanceType enum range.
            guidanceTypeCombobox.SetSerializerRange((int)MyEnum<GuidanceType>.Range.Min, (int)MyEnum<GuidanceType>.Range.Max);
            MyTerminalControlFactory.AddControl<T>(guidanceTypeCombobox);

            var overrideCollisionAvoidanceCheckbox =
                new MyTerminalControlCheckbox<T>("OffensiveCombatIntercept_OverrideCollisionAvoidance",
                                                 MySpaceTexts.OffensiveCombatIntercept_OverrideCollisionAvoidance_Title,
                                                 MySpaceTexts.OffensiveCombatIntercept_OverrideCollisionAvoidance_Tooltip);
            overrideCollisionAvoidanceCheckbox.Getter = GetOverrideCollisionAvoidance;
            overrideCollisionAvoidanceCheckbox.Setter = SetOverrideCollisionAvoidance;
            overrideCollisionAvoidanceCheckbox.Visible = IsVisible;
            // Also exposes the checkbox as a toolbar action.
            overrideCollisionAvoidanceCheckbox.EnableAction();
            MyTerminalControlFactory.AddControl<T>(overrideCollisionAvoidanceCheckbox);
        }

        private static bool IsVisible<T>(T b) where T : MyTerminalBlock
        {
            return b.Components.TryGet(out MyOffensiveCombatIntercept component) && component.IsSelected;
        }

        /// <summary>
        /// Returns 0 when the block has no such component.
        /// </summary>
        private static long GetSelected(IMyTerminalBlock block)
        {
            if (block.Components.TryGet(out MyOffensiveCombatIntercept component))
                return (int)component.m_guidanceType.Value;
            return 0;
        }

        /// <summary>
        /// The long is cast to int and then to the enum, with no check on the range.
        /// </summary>
        private static void SetSelected(IMyTerminalBlock block, long value)
        {
            if (block.Components.TryGet(out MyOffensiveCombatIntercept component))
                component.m_guidanceType.Value = (GuidanceType)(int)value;
        }

        private static bool GetOverrideCollisionAvoidance<T>(T b) where T : MyTerminalBlock
        {
            return b.Components.TryGet(out MyOffensiveCombatIntercept component) && component.m_overrideCollisionAvoidance.Value;
        }

        private static void SetOverrideCollisionAvoidance<T>(T b, bool value) where T : MyTerminalBlock
        {
            if (b.Components.TryGet(out MyOffensiveCombatIntercept component))
            {
                component.m_overrideCollisionAvoidance.Value = value;
            }
        }

        public override string ComponentTypeDebugString => "OffensiveCombatIntercept";
        public override MyStringId AttackPatternTooltip => MySpaceTexts.CombatBlock_Tooltip_Intercept;

        /// <summary>
        /// Reports "Detached" when the entity isn't a terminal block.
        /// </summary>
        public override string ToString()
        {
            var blockName = (Entity as MyTerminalBlock)?.DisplayNameText ?? "Detached";
            return $"OffensiveCombatIntercept [{blockName}]";
        }
        public override MyStringId AttackPatternName => MySpaceTexts.OffensiveCombatIntercept_PatternName;
        /// <summary>
        /// Reads and writes the user setting, not the effective one. The effective value follows
        /// through the ValueChanged handler.
        /// </summary>
        public bool ShouldOverrideCollisionAvoidance
        {
            get => m_overrideCollisionAvoidance.Value;
            set => m_overrideCollisionAvoidance.Value = value;
        }

        public void SetShouldOverrideCollisionAvoidance(bool shouldOverride)
        {
            m_overrideCollisionAvoidance.Value = shouldOverride;
        }

        public GuidanceType GuidanceType
        {
            get => m_guidanceType.Value;
            set => m_guidanceType.Value = value;
        }

        private event System.Action<IMyOffensiveCombatIntercept> OnGuidanceTypeValueChangedInternal;
        /// <summary>
        /// Explicit interface event forwarding to the private event that
        /// OnGuidanceTypeValueHasChanged raises.
        /// </summary>
        event System.Action<IMyOffensiveCombatIntercept> IMyOffensiveCombatIntercept.OnGuidanceTypeValueChanged
        {
            add => OnGuidanceTypeValueChangedInternal += value;
            remove => OnGuidanceTypeValueChangedInternal -= value;
        }

        /// <summary>
        /// Grid-local thrust direction written by DoLogic in prediction mode and read by
        /// UpdateThrust. It stays zero until the first prediction run.
        /// </summary>
        private Vector3 m_proNavDirection = Vector3.Zero;
    }

    [MyDefinitionType(typeof(MyObjectBuilder_OffensiveCombatInterceptDefinition))]
    public class MyOffensiveCombatInterceptDefinition : MyComponentDefinitionBase
    {
        public GuidanceType DefaultGuidance;
        public bool DefaultOverrideCollisionAvoidance;
        public int UniqueSelectionId;
        public int UpdateInterval;

        /// <summary>
        /// Copies the four defaults from the builder. The hard cast throws if it is given a
        /// different builder type.
        /// </summary>
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            MyObjectBuilder_OffensiveCombatInterceptDefinition interceptDefinition = (MyObjectBuilder_OffensiveCombatInterceptDefinition)builder;
            DefaultGuidance = interceptDefinition.DefaultGuidance;
            DefaultOverrideCollisionAvoidance = interceptDefinition.DefaultOverrideCollisionAvoidance;
            UniqueSelectionId = interceptDefinition.UniqueSelectionId;
            UpdateInterval = interceptDefinition.UpdateInterval;
        }
    }
}
