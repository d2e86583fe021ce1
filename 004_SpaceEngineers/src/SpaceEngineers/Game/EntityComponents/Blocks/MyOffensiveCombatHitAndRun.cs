/*
 * Drives a hit-and-run attack pattern for an AI offensive block. The ship flies at its target
 * while firing forward-facing fixed weapons, breaks off once inside a set distance, retreats along
 * a chosen direction, and then attacks again. DoLogic is the state machine: it moves between NONE,
 * RUNNING_TO_TARGET, RUNNING_THROUGH and RUNNING_TO_DISTANCE in the shared m_state, and hands
 * single one-way waypoints to AiBlockSystem through MoveAttackState and MoveRetreatState.
 * Waypoint-reached events, target changes, selection changes and CanWork changes feed into the
 * same state and refresh the flight block status text. Four synced settings start from the
 * definition defaults, may be replaced by saved values, and are edited through terminal sliders
 * that keep break-off below the retreat distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Physics;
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
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.Graphics;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.Game.Models;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.ObjectBuilder;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using VRageRender;
using Sandbox.ModAPI.Ingame;
namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Registered under its own type and both mod API interfaces and built from
    /// MyObjectBuilder_OffensiveCombatHitAndRun; the hit-and-run progress in m_state is written
    /// into that builder, so a retreat survives a save and load.
    /// </summary>
    [MyComponentType(typeof(MyOffensiveCombatHitAndRun), typeof(Sandbox.ModAPI.IMyOffensiveCombatHitAndRun), typeof(Sandbox.ModAPI.Ingame.IMyOffensiveCombatHitAndRun))]
    [MyComponentBuilder(typeof(MyObjectBuilder_OffensiveCombatHitAndRun), true)]
    public class MyOffensiveCombatHitAndRun :
        MyOffensiveWithWeaponsAndStaticFacingCombatComponent,
        Sandbox.ModAPI.IMyOffensiveCombatHitAndRun
    {
        public override string ComponentTypeDebugString => "OffensiveCombatHitAndRun";

        /// <summary>
        /// Extra metres added past the retreat distance when the retreat waypoint is placed; with a
        /// 1000 m retreat distance the waypoint lies 1500 m from the ship along the retreat
        /// direction.
        /// </summary>
        private const int m_autopilotStopDistance = 500;
        /// <summary>
        /// Set when the enemy search reported no target; while it is true, DoLogic only stops
        /// shooting and releases the search lock, and skips the pattern.
        /// </summary>
        private bool m_lastArrivedWasNullFromSearch = false;
        private MyOffensiveCombatHitAndRunDefinition m_componentDefinition;
        /// <summary>
        /// Builder stored by Deserialize and applied in OnAddedToContainer, where the definition
        /// loaded by Init supplies the break-off/retreat spacing; null once applied or when nothing
        /// is being loaded.
        /// </summary>
        private MyObjectBuilder_OffensiveCombatHitAndRun m_deserializeBuilder = null;

        /// <summary>
        /// Synced both ways, so a slider change on one peer reaches the others; the slider writers
        /// show break-off and retreat distance in metres, timeout in seconds and angle in degrees.
        /// </summary>
        private readonly Sync<float, SyncDirection.BothWays> m_breakOffDistance;
        private readonly Sync<float, SyncDirection.BothWays> m_retreatDistance;
        private readonly Sync<float, SyncDirection.BothWays> m_retreatTimeout;
        private readonly Sync<float, SyncDirection.BothWays> m_retreatAngle;

        /// <summary>
        /// Seconds; DoLogic turns this into frames at 60 per second when it decides whether a
        /// retreat has timed out.
        /// </summary>
        public float RetreatTimeout
        {
            get => (float)m_retreatTimeout;
            set => m_retreatTimeout.Value = value;
        }

        public float RetreatDistance
        {
            get => m_retreatDistance.Value;
            set => m_retreatDistance.Value = value;
        }

        public float RetreatAngle
        {
            get => m_retreatAngle.Value;
            set => m_retreatAngle.Value = value;
        }

        public float BreakOffDistance
        {
            get => m_breakOffDistance.Value;
            set => m_breakOffDistance.Value = value;
        }

        /// <summary>
        /// Raised by SetCurrentState only when the mode really changes, not on repeated sets of the
        /// same mode.
        /// </summary>
        public event Action<Sandbox.ModAPI.IMyOffensiveCombatHitAndRun> StateChanged;

        /// <summary>
        /// Holds the current mode, the position from the last attack tick, the retreat direction
        /// and the frame the retreat began; replaced on load and partly reset whenever work stops,
        /// selection changes or the target changes.
        /// </summary>
        private HitAndRunState m_state = new HitAndRunState();

        /// <summary>
        /// Clearance added to both break-off and retreat distance when the target sits on a static
        /// grid; MoveAttackState computes it from the grid's bounds and sets it to zero for every
        /// other target.
        /// </summary>
        private double m_extraBreakOffDistance = 0;
        public override MyStringId AttackPatternTooltip => MySpaceTexts.CombatBlock_Tooltip_HitRun;
        public override MyStringId AttackPatternName => MySpaceTexts.OffensiveCombatHitAndRun_PatternName;

        /// <summary>
        /// Both RUNNING_THROUGH, the coast past the target after the attack waypoint, and
        /// RUNNING_TO_DISTANCE count as moving away.
        /// </summary>
        public bool IsMovingAwayFromTarget => m_state.CurrentState == HitAndRunMode.RUNNING_TO_DISTANCE || m_state.CurrentState == HitAndRunMode.RUNNING_THROUGH;

        public bool IsMovingToTarget => m_state.CurrentState == HitAndRunMode.RUNNING_TO_TARGET;

        protected override float GetAngleAllowedToShoot()
        {
            return m_componentDefinition.AngleAllowedToShoot;
        }

        protected override bool CanShowWeaponsGui()
        {
            return true;
        }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            // The cast result is dereferenced on the next line, so the definition passed in must
            // be a MyOffensiveCombatHitAndRunDefinition.
            m_componentDefinition = definition as MyOffensiveCombatHitAndRunDefinition;
            AttackPatternId = m_componentDefinition.UniqueSelectionId;
            m_updateInterval = m_componentDefinition.UpdateInterval;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            // assign default values, there are just *default*
            m_breakOffDistance.Value = m_componentDefinition.DefaultBreakOffDistance;
            m_retreatDistance.Value = m_componentDefinition.DefaultRetreatDistance;
            m_retreatTimeout.Value = m_componentDefinition.DefaultRetreatTimeout;
            m_retreatAngle.Value = m_componentDefinition.DefaultRetreatAngle;
            // check the values sanity (again),
            // because someone would always tamper with data
            m_breakOffDistance.ValidateRange(m_componentDefinition.MinBreakOffDistance, m_componentDefinition.MaxBreakOffDistance);
            m_retreatDistance.ValidateRange(m_componentDefinition.MinRetreatDistance, m_componentDefinition.MaxRetreatDistance);
            m_retreatTimeout.ValidateRange(m_componentDefinition.MinRetreatTimeout, m_componentDefinition.MaxRetreatTimeout);
            m_retreatAngle.ValidateRange(m_componentDefinition.MinRetreatAngle, m_componentDefinition.MaxRetreatAngle);
            // if Entity is MyCubeBlock, subscribe to its ComponentAdded event
            if (Entity is MyCubeBlock block)
            {
                // The HUD error getter can only be attached once the AI block component exists, so
                // it is hooked when components are added to the block.
                block.Components.ComponentAdded += Components_ComponentAdded;
            }
            // Saved values replace the defaults. Break-off is capped to stay at least
            // RetreatDistanceToBreakOffDistanceDifference below the retreat distance: with a
            // retreat of 1000, a difference of 100 and a saved break-off of 950, break-off loads
            // as 900.
            if (m_deserializeBuilder != null)
            {
                var breakOffDist = Math.Min(m_deserializeBuilder.BreakOffDistance, m_deserializeBuilder.RetreatDistance - m_componentDefinition.RetreatDistanceToBreakOffDistanceDifference);
                m_breakOffDistance.Value = breakOffDist;
                m_retreatDistance.Value = m_deserializeBuilder.RetreatDistance;
                m_retreatTimeout.Value = m_deserializeBuilder.RetreatTimeout;
                m_retreatAngle.Value = m_deserializeBuilder.RetreatAngle;
                // An older save without state starts from a fresh HitAndRunState.
                m_state = (m_deserializeBuilder.HitAndRunState ?? new HitAndRunState())!;
                // Serialize stored the start frame as minus the frames already spent retreating,
                // so adding the current counter rebuilds the same elapsed time. Saved at frame
                // 1000 with a start at 700 gives -300; loaded at frame 50, the start becomes -250,
                // which is still 300 frames ago.
                m_state.RunAwayStartedFrame = MySession.Static.GameplayFrameCounter + m_state.RunAwayStartedFrame;
                m_deserializeBuilder = null;
            }

            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// When an AI block component joins the block, this installs a HUD error getter on it; the
        /// getter rescans the selected weapons every time it is read.
        /// </summary>
        private void Components_ComponentAdded(Type arg1, IMyEntityComponentBase arg2)
        {
            if (arg2 is MyAiBlockComponent c && Entity is MyCubeBlock block)
            {
                c.HudErrorStringGetter = () =>
                {
                    var info = "";
                    var directionSet = false;
                    Base6Directions.Direction direction = Base6Directions.Direction.Forward;
                    var firstDisplayName = (string)null;
                    var displayName = (string)null;
                    var sameAmmoType = false;
                    MyAmmoDefinition ammoDef = null;
                    // The reference direction is the forward orientation of the first selected
                    // gun, turret or not. Only non-turret guns are then compared against it and
                    // against the ammo definition of the first fixed gun.
                    foreach (var selectedWeapon in m_selectedWeapons.Value)
                    {
                        // Ids that no longer resolve to a block, or resolve to a block that is not
                        // a gun, are skipped.
                        var weapon = MyEntities.GetEntityById(selectedWeapon) as MyCubeBlock;
                        var gun = weapon as IMyGunObject<MyGunBase>;
                        if (gun != null)
                        {
                            if (!directionSet)
                            {
                                direction = weapon!.Orientation.Forward;
                                directionSet = true;
                            }

                            var isRotatable = gun is MyLargeTurretBase;
                            if (isRotatable == false)
                            {
                                if (ammoDef == null)
                                {
                                    ammoDef = gun.GunBase.CurrentAmmoDefinition;
                                }
                                else if (ammoDef.Id != gun.GunBase.CurrentAmmoDefinition.Id)
                                {
                                    // The flag is raised as soon as one fixed gun uses an ammo
                                    // definition id different from the first fixed gun's.
                                    sameAmmoType = true;
                                }

                                if (weapon!.Orientation.Forward == direction)
                                {
                                    if (displayName == null)
                                    {
                                        displayName = weapon.DisplayNameText;
                                    }
                                }
                                else
                                {
                                    // A fixed gun pointing another way than the reference records
                                    // its name, and that alone turns on the error below.
                                    if (firstDisplayName == null)
                                    {
                                        firstDisplayName = weapon.DisplayNameText;
                                    }
                                }
                            }
                        }
                    }

                    // Either condition produces the same text, a new line followed by the error
                    // string with colour markup removed; with no mismatch an empty string is
                    // returned.
                    if (firstDisplayName != null)
                    {
                        info = Environment.NewLine + MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString();
                    }

                    if (sameAmmoType)
                    {
                        info = Environment.NewLine + MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString();
                    }
                    return info;
                };
            }
        }

        /// <summary>
        /// Handles the autopilot reaching its single waypoint. Arriving during an attack run
        /// switches to RUNNING_THROUGH, which makes DoLogic(target) take the break-off branch
        /// whatever the current distance, so the ship keeps going past the target.
        /// </summary>
        private void AiBlockSystemOnMovementWaypointReached(MyAutopilotWaypoint obj)
        {
            // Events that arrive while the block cannot work leave the state untouched.
            if (!CanWork)
            {
                return;
            }

            if (m_state.CurrentState == HitAndRunMode.RUNNING_TO_TARGET)
            {
                SetCurrentState(HitAndRunMode.RUNNING_THROUGH);
            }
            DoLogic();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Weapon ids from the pending builder, or null when no builder is pending, including after
        /// OnAddedToContainer has applied and cleared it.
        /// </summary>
        protected override List<long> GetSelectedWeaponsFromOB()
        {
            return m_deserializeBuilder?.SelectedWeapons;
        }

        public override void OnBeforeRemovedFromContainer()
        {
            // Detaches the grid position handler that OnCanWorkChanged subscribed, before the base
            // teardown runs.
            Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;
            base.OnBeforeRemovedFromContainer();
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = base.Serialize(copy) as MyObjectBuilder_OffensiveCombatHitAndRun;
            builder.RetreatAngle = m_retreatAngle.Value;
            builder.RetreatDistance = m_retreatDistance.Value;
            builder.RetreatTimeout = m_retreatTimeout.Value;
            builder.BreakOffDistance = m_breakOffDistance.Value;
            builder.SelectedWeapons = new MySerializableList<long>(m_selectedWeapons.Value);
            // Mode, last position and direction are copied as they are, while the start frame is
            // stored relative to the current frame so that OnAddedToContainer can rebase it.
            builder.HitAndRunState =
                new HitAndRunState()
                {
                    CurrentState = m_state.CurrentState,
                    LastPosition = m_state.LastPosition,
                    RunAwayDirection = m_state.RunAwayDirection,
                    RunAwayStartedFrame = -(MySession.Static.GameplayFrameCounter - m_state.RunAwayStartedFrame) // dirty trick to store relative order with saves + fast edits
                };
            return builder;
        }
        /// <summary>
        /// Only stores the builder; nothing is applied until OnAddedToContainer, once the
        /// definition is known.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializeBuilder = builder as MyObjectBuilder_OffensiveCombatHitAndRun;
        }
        protected override void OnCanWorkChanged(bool canWork)
        {
            // Only a server with a non-preview grid drives the pattern; clients and projections
            // return before the base handler runs.
            if (!Sync.IsServer || Grid.IsPreview)
            {
                return;
            }
            base.OnCanWorkChanged(canWork);
            // Both handlers are removed first, so that switching work on several times never
            // leaves duplicate subscriptions.
            AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
            Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;

            if (canWork)
            {
                // With LastPosition cleared, GetAttackVector uses the direction from the target to
                // the ship until an attack tick records a position.
                m_state.LastPosition = null;
                Grid.PositionComp.OnPositionChanged += PositionCompOnOnPositionChanged;
                AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
            }
            else
            {
                // When work stops, the search lock is released. Waypoints are cleared only while
                // the AI block component is activated and combat is active. The pattern then
                // returns to NONE.
                SetSearchLocked(false);

                if ((((VRage.Game.ModAPI.Ingame.IMyEntity)Entity).Components.TryGet<MyAiBlockComponent>(out var blockComponent) && blockComponent.IsActivated) && AiBlockSystem.CombatStateActive)
                {
                    AiBlockSystem.SetMovementWaypoints(null, ignoreFirst: false);
                }
                m_state.LastPosition = null;
                SetCurrentState(HitAndRunMode.NONE);
            }

            // Skipped on a dedicated server; UpdateSbForFlightBlock itself also returns at once on
            // any non-server peer.
            if (!Sandbox.Game.Multiplayer.Sync.IsDedicated || !Sandbox.Game.Multiplayer.Sync.IsServer)
            {
                UpdateSbForFlightBlock();
            }
        }

        /// <summary>
        /// Writes the mode and raises StateChanged only on a real change, but refreshes the flight
        /// block status text on every call.
        /// </summary>
        private void SetCurrentState(HitAndRunMode state)
        {
            if (m_state.CurrentState != state)
            {
                m_state.CurrentState = state;
                StateChanged?.InvokeIfNotNull(this);
            }
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// The owning block must implement IMyOffensiveCombatBlock. The lock is set when a retreat
        /// starts and released when it ends, when the target changes outside a retreat, when
        /// selection is lost, or when work stops.
        /// </summary>
        private void SetSearchLocked(bool locked)
        {
            (Entity as Sandbox.ModAPI.IMyOffensiveCombatBlock)!.SetSearchLocked(locked, this);
        }

        /// <summary>
        /// Losing selection releases the search lock; gaining it restarts the pattern from NONE so
        /// that no stale retreat carries over.
        /// </summary>
        protected override void OnSelectedChanged()
        {
            base.OnSelectedChanged();

            if (!IsSelected)
            {
                SetSearchLocked(false);
            }
            else
            {
                SetCurrentState(HitAndRunMode.NONE);
            }
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// A target change during RUNNING_TO_DISTANCE keeps the retreat and its lock; any other
        /// mode is reset to NONE and unlocked before the base handler runs. The null-from-search
        /// flag is recomputed on every change, so a new target clears it.
        /// </summary>
        protected override void SearchEnemyComponentOnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
        {
            m_lastArrivedWasNullFromSearch = fromSearch && neww == null;
            if (m_state.CurrentState != HitAndRunMode.RUNNING_TO_DISTANCE)
            {
                SetCurrentState(HitAndRunMode.NONE);
                SetSearchLocked(false);
            }
            base.SearchEnemyComponentOnTargetChanged(old, neww, fromSearch);

            // After the base handler, a search that found nothing forces NONE even mid-retreat, as
            // long as the block can work.
            if (fromSearch && neww == null && CanWork)
            {
                SetCurrentState(HitAndRunMode.NONE);
            }
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Gives the away direction for a break-off. During an attack run, LastPosition holds the
        /// previous tick's position, so the vector follows the ship's recent motion and the retreat
        /// continues through the target. Otherwise it points from the target to the ship.
        /// Vector3D.Forward is returned when both vectors are zero.
        /// </summary>
        private Vector3D GetAttackVector(MyEntity enemy)
        {
            Vector3D attackVector;
            if (m_state.LastPosition != null)
            {
                attackVector = (Entity.PositionComp.WorldMatrixRef.Translation - m_state.LastPosition.Value);
                if (attackVector != Vector3.Zero) { return attackVector; }
            }
            attackVector = (Entity.PositionComp.WorldMatrixRef.Translation - enemy.WorldMatrix.Translation);
            if (attackVector != Vector3.Zero) { return attackVector; }
            // Something strange happened but we must use vector somehow
            return Vector3D.Forward;
        }

        /// <summary>
        /// A flight-movement clear keeps the hit-and-run state; any other clear drops LastPosition,
        /// resets to NONE and releases the search lock before the base clear.
        /// </summary>
        protected override void ClearAiBlockSettingsInternal(bool isFlightMovementClear)
        {
            if (!isFlightMovementClear)
            {
                m_state.LastPosition = null;
                SetCurrentState(HitAndRunMode.NONE);
                SetSearchLocked(false);
            }
            base.ClearAiBlockSettingsInternal(isFlightMovementClear);
        }

        /// <summary>
        /// Look-at interception applies only during the attack run; in other modes the cached
        /// prediction is dropped and null is returned.
        /// </summary>
        protected override Vector3D? GetPredictedPositionInterceptor(Vector3D? prev)
        {
            if (m_state.CurrentState == HitAndRunMode.RUNNING_TO_TARGET)
            {
                return base.GetPredictedPositionInterceptor(prev);
            }
            m_lastPredictedPosition = null;
            return null;
        }

        /// <summary>
        /// Compares each fixed, non-turret selected weapon with the active flight block's forward,
        /// or with this block's forward when no flight block is active, and keeps the smallest
        /// angle. Only weapons within 1 degree qualify, so the result is null when none are
        /// aligned; turrets never count.
        /// </summary>
        protected override Vector3? GetFirstWeaponForwardVectorImplementation(Sandbox.ModAPI.IMyAttackPatternComponent attackPatternComponent)
        {
            var forward = (Vector3)((AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FLIGHT_BLOCK)?.Entity?.WorldMatrix.Forward) ?? Entity.WorldMatrix.Forward);
            var minAngle = MathHelperD.ToRadians(1d);
            Vector3? moveVector = null;

            foreach (var selectedWeapon in m_selectedWeapons.Value)
            {
                var weapon = MyEntities.GetEntityById(selectedWeapon) as MyCubeBlock;
                var gun = weapon as IMyGunObject<MyGunBase>;
                if (gun != null)
                {
                    var isRotatable = gun is MyLargeTurretBase;
                    if (isRotatable == false)
                    {
                        var forwardPower = (Vector3)weapon!.WorldMatrix.Forward;
                        var angle = Vector3.Angle(forward.Normalized(), forwardPower.Normalized());
                        if (angle < minAngle)
                        {
                            minAngle = angle;
                            moveVector = forwardPower;
                        }
                    }
                }
            }

            return moveVector;
        }

        /// <summary>
        /// One tick of the pattern for the given target: the first branch covers approach and
        /// attack run, the second the retreat. Distances are compared squared to avoid square
        /// roots, so a 400 m break-off compares distSq with 160000.
        /// </summary>
        protected override void DoLogic(MyEntity target)
        {
            // Checked before the server test, so every peer silences weapons and unlocks the
            // search after a search that returned nothing.
            if (m_lastArrivedWasNullFromSearch)
            {
                SetWeaponsShooting(false, 0, Vector3D.Zero);
                SetSearchLocked(false);
                return;
            }
            if (!Sync.IsServer)
            {
                return;
            }
            if (target == null || Entity == null)
            {
                return;
            }

            // Lets the AI block system ask this component for an intercept look-at point;
            // GetPredictedPositionInterceptor answers only during the attack run.
            AiBlockSystem.SetCustomLookAtInterceptor(GetPredictedPositionInterceptor);

            // The static-grid clearance widens both thresholds by the same amount, keeping their
            // spacing.
            var breakOffDistance = m_breakOffDistance.Value + m_extraBreakOffDistance;
            var retreatDistance = m_retreatDistance.Value + m_extraBreakOffDistance;
            var distSq = (Entity.PositionComp.WorldMatrixRef.Translation - target.PositionComp.WorldMatrixRef.Translation).LengthSquared();

            if (m_state.CurrentState == HitAndRunMode.NONE || m_state.CurrentState == HitAndRunMode.RUNNING_TO_TARGET || m_state.CurrentState == HitAndRunMode.RUNNING_THROUGH)
            {
                // Breaks off once inside break-off distance, or straight after the attack waypoint
                // was reached (RUNNING_THROUGH) at any distance.
                if (distSq < breakOffDistance * breakOffDistance ||
                    m_state.CurrentState == HitAndRunMode.RUNNING_THROUGH)
                {
                    // Should move away.
                    var direction = GetAttackVector(target);
                    direction.Normalize();
                    // Generate location for run away state
                    var gravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(target.PositionComp.WorldMatrixRef.Translation);
                    if (gravity != Vector3.Zero)
                    {
                        // The gravity search takes the target as centre, the ship as the point to
                        // rotate, the retreat angle in radians, the plain retreat distance without
                        // the static-grid clearance, and 30 samples per cone.
                        m_state.RunAwayDirection = GenerateDesiredVectorInGravity(
                            target.WorldMatrix.Translation,
                            Entity.WorldMatrix.Translation,
                            -gravity,
                            MathHelper.ToRadians(RetreatAngle),
                            (float)m_retreatDistance,
                            DesiredVectorValidation,
                            30);
                    }
                    else
                    {
                        // Without gravity, the away vector is tilted by the retreat angle around a
                        // vector perpendicular to it: 0 degrees keeps the straight away direction
                        // and 90 degrees turns it sideways.
                        var directionPerpendicular = (Vector3)Vector3D.CalculatePerpendicularVector(direction);
                        directionPerpendicular.Normalize();
                        // m_retreatAngle is converted from degrees to radians, as in the gravity
                        // branch.
                        var runDirection = Vector3D.Transform(direction, Quaternion.CreateFromAxisAngle(directionPerpendicular, MathHelper.ToRadians((float)m_retreatAngle)));
                        runDirection.Normalize();
                        m_state.RunAwayDirection = runDirection;
                    }

                    // Start frame for the timeout check. LastPosition is cleared so that a later
                    // attack pass measures its motion afresh.
                    m_state.RunAwayStartedFrame = MySession.Static.GameplayFrameCounter;
                    m_state.LastPosition = null;
                    SetCurrentState(HitAndRunMode.RUNNING_TO_DISTANCE);
                    // The order matters: the look-at is dropped before the retreat waypoint is
                    // issued, then the search is locked on the current target and weapons are
                    // stopped.
                    AiBlockSystem.SetLookAtPosition(null);
                    MoveRetreatState(target);
                    SetSearchLocked(true);
                    SetWeaponsShooting(false, 0, Vector3D.Zero);
                }
                else
                {
                    // Look-at is set only with an active flight block; without one,
                    // SetWeaponsShooting receives false, but the attack waypoint is still issued.
                    var forward = (AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FLIGHT_BLOCK) != null);
                    if (forward)
                    {
                        // A predicted intercept point is preferred for aiming; the target's centre
                        // is used when no prediction is available.
                        var predictedPosition = GetPredictedPosition(target, distSq);
                        if (predictedPosition != null)
                        {
                            AiBlockSystem.SetLookAtPosition(predictedPosition);
                        }
                        else
                        {
                            AiBlockSystem.SetLookAtPosition(target.PositionComp.WorldMatrixRef.Translation);
                        }
                    }
                    AiBlockSystem.SetPreciseRotation(true);
                    SetWeaponsShooting(forward, distSq, target.PositionComp.WorldMatrixRef.Translation);
                    MoveAttackState(target);
                    // Recording the position on every attack tick lets GetAttackVector break off
                    // along the most recent motion.
                    m_state.LastPosition = Entity.PositionComp.WorldMatrixRef.Translation; // update last position
                    SetCurrentState(HitAndRunMode.RUNNING_TO_TARGET);
                }
            }
            else
            {
                var fromRetreatingDistance = (Entity.PositionComp.WorldMatrixRef.Translation - target.PositionComp.WorldMatrixRef.Translation);
                var frameDistance = MySession.Static.GameplayFrameCounter - m_state.RunAwayStartedFrame;
                // The retreat ends once the ship is beyond the retreat distance, or once the
                // timeout has passed and the ship is at least outside break-off distance. The
                // timeout counts 60 frames per second, so 10 s becomes 600 frames.
                if (fromRetreatingDistance.LengthSquared() > retreatDistance * retreatDistance || ((frameDistance > (m_retreatTimeout.Value * 60f)) && fromRetreatingDistance.LengthSquared() > breakOffDistance * breakOffDistance))
                {
                    // Finished run away state.
                    SetCurrentState(HitAndRunMode.NONE);
                    SetWeaponsShooting(false, 0, Vector3D.Zero);
                    SetSearchLocked(false);
                    OnRetreatFinished();
                    return;
                }
                else
                {
                    // Check if the target is too close and we are already too far.
                    var waypoint = AiBlockSystem.GetMovementWaypoint();
                    // A waypoint lying within break-off distance minus 5 m of the target is
                    // replaced by a fresh retreat waypoint, for example when the target has moved
                    // toward it; with no waypoint at all, one is issued.
                    if (waypoint != null)
                    {
                        if ((waypoint.RelativeMatrix.Translation - target.PositionComp.WorldMatrixRef.Translation).LengthSquared() < (breakOffDistance - 5) * (breakOffDistance - 5)) // move the target away if needed.
                        {
                            SetWeaponsShooting(false, 0, Vector3D.Zero);
                            MoveRetreatState(target);
                        }
                    }
                    else
                    {
                        SetWeaponsShooting(false, 0, Vector3D.Zero);
                        MoveRetreatState(target);
                    }
                }
            }
        }

        /// <summary>
        /// Searches for a spot where the whole grid fits without touching other grids or voxels.
        /// Returns the placement from TestPlaceInSpace, or null after maxAttempts failures.
        /// </summary>
        private static Vector3D? GetAvailableSpace(MyCubeGrid grid, MyEntity target, Vector3D followPosition, Vector3D firstTryPosition, float radius, int maxAttempts = 20)
        {
            var excludedEntitiesBuffer = new List<VRage.ModAPI.IMyEntity>();
            // The ship's own physically connected grids are excluded from the collision test, as
            // are the target's grids, or the target entity itself when it is not a block.
            grid.GetConnectedGrids(GridLinkTypeEnum.Physical, (x) => excludedEntitiesBuffer.Add(x));
            MyCubeGrid grid2 = null;
            if (target is MyCubeBlock targetCubeBlock)
            {
                grid2 = targetCubeBlock.CubeGrid;
            }

            if (grid2 != null)
            {
                grid2.GetConnectedGrids(GridLinkTypeEnum.Physical, (x) => excludedEntitiesBuffer.Add(x));
            }
            else
            {
                excludedEntitiesBuffer.Add(target);
            }

            // The test sphere uses the grid's world bounding radius, so large ships need
            // correspondingly larger free space.
            var entityRadiusBuffer = (float)grid.PositionComp.WorldVolume.Radius;
            var sphereForRandomBuffer = new BoundingSphereD(followPosition, radius);
            var pointCandidate = firstTryPosition;
            // The first attempt uses firstTryPosition; later attempts use uniformly random points
            // on the sphere of the given radius around followPosition.
            for (var i = 0; i < maxAttempts; i++)
            {
                var placement = MyEntities.TestPlaceInSpace(pointCandidate, entityRadiusBuffer, delegate (VRage.ModAPI.IMyEntity testEntity)
                {
                    // Entities that pass this filter are either neither grids nor voxels, or are
                    // in the exclusion list.
                    return !(testEntity is MyCubeGrid) && !(testEntity is MyVoxelBase) || excludedEntitiesBuffer.Contains(testEntity);
                }, true);
                pointCandidate = sphereForRandomBuffer.RandomToUniformPointOnSphere(MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble());
                if (placement != null)
                {
                    return placement;
                }
            }
            return null;
        }

        private void OnRetreatFinished()
        {
        }

        private void MoveRetreatState(MyEntity neww)
        {
            // A zero direction gets random components in [0,1), so this fallback always points
            // into the positive octant before it is normalized.
            if (m_state.RunAwayDirection == Vector3.Zero)
            {
                m_state.RunAwayDirection = new Vector3D(MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble(), MyRandom.Instance.NextDouble());
                m_state.RunAwayDirection.Normalize();
            }
            // For example, a 1000 m retreat distance puts dest 1500 m from the ship along
            // RunAwayDirection; the static-grid clearance is not added here.
            var dest = Entity.PositionComp.WorldMatrixRef.Translation + m_state.RunAwayDirection * (m_retreatDistance + m_autopilotStopDistance);
            // Try to find space for retreat point
            var spaceForRetreat = GetAvailableSpace(Grid, neww, dest, dest, 1000);
            var autopilotWaypoint = new MyAutopilotWaypoint(spaceForRetreat ?? dest, "")
            {
                SerializeForCopy = false,
                // since we are running away, we shouldn't rotate to face run away direction
                IsCorrectRotationNeeded = false,
                // no stopping, we will send new waypoint
                StoppingTimeMultiplier = 0f,
                DistancePrecisionMultiplier = 10f
            };
            // One-way mode with a single waypoint; DoLogic replaces the waypoint when it comes too
            // close to the target.
            AiBlockSystem.SetMovementFlightMode(FlightMode.OneWay);
            AiBlockSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint> { autopilotWaypoint }, false);
        }

        /// <summary>
        /// Generates non-zero vector around specified point limited by desired angle. Validates desired location by validation delegate.
        /// </summary>
        /// 
        /// <param name="center">Center of sphere</param>
        /// <param name="fromPosition">Position that needs to be "rotated" around center</param>
        /// <param name="minusGravity">Normalized -gravity in fromPosition</param>
        /// <param name="desiredAngle">Desired angle</param>
        /// <param name="retreatDistance">Retreating distance</param>
        /// <param name="validation"></param>
        /// <param name="iterateTimesByDegree">How much tries for each rotation we should do</param>
        /// <param name="failedDegreeStep">Rotation step</param>
        /// 
        /// <returns>Result vector (normalized)</returns>
        /// <remarks>
        /// How DesiredVectorValidation works:
        /// first result will be always (0,0,0). For algorithm purposes DSV accepts minusGravity, so it should be (-gravity)
        /// second result - we generate new point and validate it. 
        ///     Any which is not in the sky won't pass. Higher - higher chance to backoff far.
        /// third result - describe how far we need to backoff, how hard we need to backoff (towards/away distance)
        ///     and how close are we to (0, 0, 0). The closest we are, the better.
        /// </remarks>
        private static Vector3D GenerateDesiredVectorInGravity(Vector3D center, Vector3D fromPosition, Vector3D minusGravity, double desiredAngle, double retreatDistance, Validation validation, int iterateTimesByDegree = 10, float failedDegreeStep = 10)
        {
            // up points from the target to the ship, and lateral is a unit vector perpendicular to
            // it. Each candidate is lateral rotated around up, plus up scaled by tan(desiredAngle
            // - 90 deg). Because the rotated lateral has length 1, 90 degrees gives a purely
            // sideways direction, 135 degrees gives lateral + up, away from the target, and 45
            // degrees gives lateral - up, toward it.
            var up = (fromPosition - center);
            up.Normalize();
            var lateral = Vector3D.CalculatePerpendicularVector(up);
            lateral.Normalize();
            // A non-positive angle is raised by 5 degrees. An angle of 180 degrees or more
            // restarts at 90 degrees with the step negated, so the search then lowers the angle
            // toward 0.
            if (desiredAngle <= 0) { desiredAngle = desiredAngle + MathHelperD.ToRadians(5); }
            else
            {
                if (desiredAngle >= Math.PI) { desiredAngle = Math.PI / 2; failedDegreeStep = -failedDegreeStep; }
            }

            // Each pass tries one cone angle; the inner loop samples directions around that cone.
            while (desiredAngle < Math.PI && desiredAngle > 0) // 0-180deg
            {
                var relevantRatio = float.MinValue;
                var result = Vector3D.Zero;
                var anyValidated = false;

                Dictionary<Vector3D, float> evaluatedPoints = null;
                if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyFakes.SHOW_AUTOPILOT_DEBUG)
                {
                    evaluatedPoints = new Dictionary<Vector3D, float>();
                }

                // Steps 2*pi/iterateTimesByDegree from -pi to pi; 30 samples means 12 degrees
                // between candidates.
                for (var degree = -Math.PI; degree <= Math.PI; degree += (2 * Math.PI) / (iterateTimesByDegree))
                {
                    // we iterate each degree level by TIMES value
                    var rotationAxis = up;
                    var lateralRotation = QuaternionD.CreateFromAxisAngle(rotationAxis, degree);
                    var pointInField = lateralRotation * lateral;
                    // do some magic with TO, minusGravity, distance and angle
                    // first, we need to find relative point that we can test for validation
                    // for this, we know the projection points of center, pointInLateral and distance
                    // build some right triangles...
                    var relativeHeight = pointInField.Length() * Math.Tan((desiredAngle) - MathHelperD.ToRadians(90)); // extend pointInLateral by distance*tan(desiredAngle-90deg)
                    var relativePoint = (pointInField + (up * relativeHeight));
                    // Keeps the validated candidate with the highest relevantRatio; candidates
                    // that fail validation are ignored even when their ratio is higher.
                    if (validation(center, fromPosition, relativePoint, minusGravity, retreatDistance, desiredAngle, out float temporaryRelevantRatio))
                    {
                        anyValidated = true;
                        if (temporaryRelevantRatio > relevantRatio)
                        {
                            relevantRatio = temporaryRelevantRatio;
                            result = relativePoint;
                        }

                        if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyFakes.SHOW_AUTOPILOT_DEBUG)
                        {
                            evaluatedPoints[relativePoint] = temporaryRelevantRatio;
                        }
                    }
                }

                if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyFakes.SHOW_AUTOPILOT_DEBUG)
                {
                    // Debug view: the best-scoring point gets lerped 0 and the lowest-scoring 1,
                    // each drawn 300 m from the ship, with the chosen direction offset by one unit
                    // and drawn in aqua.
                    float max = float.MaxValue;
                    foreach (var point in evaluatedPoints)
                    {
                        max = Math.Min(point.Value, max);
                    }
                    // Debug draw. Relevant = red, less = green
                    foreach (var point in evaluatedPoints)
                    {
                        var lerped = (point.Value - relevantRatio) / (max - relevantRatio);
                        var lerpedColor = new Color(lerped, 1 - lerped, 0);
                        MyRenderProxy.DebugDrawLine3D(fromPosition, fromPosition + (point.Key) * 300, lerpedColor, lerpedColor, false, true);
                    }
                    MyRenderProxy.DebugDrawLine3D(fromPosition + Vector3.One, fromPosition + (result) * 300 + Vector3.One, Color.Aqua, Color.Aqua, false, true);
                }

                if (anyValidated)
                {
                    return result.Normalized();
                }

                // No sample passed, so the angle moves by failedDegreeStep degrees, 10 by default,
                // and the search repeats until it leaves the open range 0 to 180 degrees.
                desiredAngle += MathHelperD.ToRadians(failedDegreeStep); // keep going while all our points fail
            }
            // Falls back to the straight direction from the target through the ship.
            return up.Normalized(); // we want to go from a target, not towards him
        }

        private bool DesiredVectorValidation(
            Vector3D center,
            Vector3D from,
            Vector3D directionNotNormalized,
            Vector3D minusGravity,
            double distance,
            double desiredDegree,
            out float relevantRatio)
        {
            // The candidate point is placed distance metres from the target along the candidate
            // direction.
            directionNotNormalized.Normalize();
            var pointInSpace = center + directionNotNormalized * distance;
            var directionFromTarget = pointInSpace - center;
            // The projection onto -gravity is parallel or opposite to it, so zeroAngle is near 0
            // when the point lies above the target's horizontal plane and near 180 degrees when it
            // lies below.
            var relativeDirectionHeight = Vector3D.ProjectOnVector(ref directionFromTarget, ref minusGravity);
            var zeroAngle = Vector3D.Angle(relativeDirectionHeight, minusGravity);
            relevantRatio = -1;
            // invalid direction, since "zero angle" is equal to 90deg
            if (zeroAngle > MathHelperD.ToRadians(90))
            {
                // Rejected points report a very low ratio, so they would lose any comparison.
                relevantRatio = float.MinValue / 10;
                return false;
            }

            // Amount of available air on direction
            var heightFromSurface = MyPlanets.Static.GetHeightFromSurface(pointInSpace);
            // A negative height means the point is under the planet surface.
            if (heightFromSurface < 0)
            {
                relevantRatio = float.MinValue / 10;
                return false;
            }

            // ship is unable to travel in such distance (timeout), so we decrease flying distance
            var shortestDistanceNotSquared =
                (float)m_retreatTimeout * AiBlockSystem.MovementBlockMaxSpeed; //  m_maxSpeed * timeoutInSeconds 
            // With a 10 s timeout and a 100 m/s max speed, anything farther than 1000 m is
            // shortened to 1000 m; the shortened point is measured from the ship rather than the
            // target.
            if (shortestDistanceNotSquared < distance)
            {
                distance = shortestDistanceNotSquared;
                pointInSpace = Entity.WorldMatrix.Translation + directionNotNormalized * (distance);
                directionFromTarget = pointInSpace - center;
                relativeDirectionHeight = Vector3D.ProjectOnVector(ref directionFromTarget, ref minusGravity);
            }

            // the closer is ship to the sky, the better is result
            var acceptableHeight = 1f;
            var spaceFromGround = heightFromSurface - AiBlockSystem.MovementBlockMinHeightAboveTerrain;
            // Below the minimum terrain height the factor grows above 1: with a 100 m minimum and
            // a height of 40 m, spaceFromGround is -60 and acceptableHeight is 1 + 60/100 = 1.6.
            if (spaceFromGround < 0)
            {
                // Higher, means worse
                acceptableHeight =
                    (1 - (spaceFromGround / AiBlockSystem.MovementBlockMinHeightAboveTerrain));
            }

            // the closer we are to 90deg, the better for us
            var relevantPart = relativeDirectionHeight;
            var projectedDirectionToRelative = directionFromTarget - relevantPart;
            // angle is the elevation of the point above the target's horizontal plane, 0 to 90
            // degrees, and angleRatio grows with it relative to the movement block's max pitch.
            var angle = Math.Atan(relevantPart.Length() / projectedDirectionToRelative.Length()); // 0-90 deg
            // 0-90deg -> 0-1
            var angleRatio = 1 + ((float)(angle / 2 * Math.PI) / (AiBlockSystem.MovementBlockMaxPitch + 0.01f));

            // relevantRatio starts at -1, so the result is minus the product of both factors, and
            // the caller keeps the largest value, meaning the smallest product. Factors 1 and 1.2
            // give -1.2 and beat 1.6 and 1.2, which give -1.92.
            relevantRatio *= acceptableHeight * angleRatio;
            return true;
        }

        private void MoveAttackState(MyEntity neww)
        {
            // For a block target, velocity comes from its grid; when Physics is null, velocity is
            // treated as zero.
            MyEntity neww2 = neww is MyCubeBlock block1 ? block1.CubeGrid : neww;
            // we *assume* that every grid obeys our laws of physics
            Vector3 velocity = neww2.Physics?.LinearVelocity ?? Vector3.Zero; // actual grid velocity

            var translation = Entity.PositionComp.WorldMatrixRef.Translation;
            var predictedPosition = neww.PositionComp.WorldMatrixRef.Translation;

            // For static grids, the aim point is pulled back to stop in front of the structure
            // instead of at its centre.
            if (neww2 is MyCubeGrid { IsStatic: true } grid)
            {
                var currentAABB = grid.PositionComp.WorldAABB;
                // Entities overlapping a 2 m box around the grid origin, except planets and
                // voxels, widen the grid's bounding box.
                var _boundingBox = new BoundingBoxD(grid.PositionComp.WorldMatrixRef.Translation - Vector3D.One, grid.PositionComp.WorldMatrixRef.Translation + Vector3D.One);
                var entityInfo = new List<MyEntity>();
                MyEntities.GetTopMostEntitiesInBox(ref _boundingBox, entityInfo, MyEntityQueryType.Both);

                foreach (var entity in entityInfo)
                {
                    if (!(entity is MyPlanet) && !(entity is MyVoxelBase))
                    {
                        currentAABB.Include(entity.PositionComp.WorldAABB);
                    }
                }

                var extendedAABB = new LineD(translation, predictedPosition);
                // Intersects writes the distance along the ship-to-target line at which the box is
                // entered; the extra clearance is the rest of the line to the target centre plus 1
                // m. With the target 3000 m away and the box entered at 2800 m, the clearance is
                // 201 m, and a 400 m break-off puts the aim point 601 m short of the centre, which
                // is 401 m before the box surface.
                currentAABB.Intersects(ref extendedAABB, out m_extraBreakOffDistance);
                m_extraBreakOffDistance = 1 + (predictedPosition - Entity.PositionComp.WorldMatrixRef.Translation).Length() - m_extraBreakOffDistance;
                var dirNorm = (predictedPosition - Entity.PositionComp.WorldMatrixRef.Translation);
                dirNorm.Normalize();
                predictedPosition -= dirNorm * (m_breakOffDistance + m_extraBreakOffDistance);
            }
            else
            {
                m_extraBreakOffDistance = 0;
            }

            var closestPlanet = MyPlanets.Static.GetClosestPlanet(predictedPosition);
            if (closestPlanet != null)
            {
                // Points below minimum terrain height plus 1 m are lifted against gravity: with a
                // 100 m minimum and a point 50 m up, heightFromPredicted is -51 and the point
                // rises 51 m.
                var heightFromPredicted = closestPlanet.GetHeightFromSurface(predictedPosition) -
                                          AiBlockSystem.MovementBlockMinHeightAboveTerrain - 1;
                if (heightFromPredicted < 0)
                {
                    var gravityAtPosition = (Vector3D)MyGravityProviderSystem.CalculateNaturalGravityInPoint(predictedPosition);
                    predictedPosition += gravityAtPosition.Normalized() * heightFromPredicted;
                }
            }
            // Treats the ship as a projectile flying at the movement block's max speed and
            // computes where it meets the target moving at its current velocity.
            MyLargeTurretTargetingSystem.MyPositionPrediction.GetTargetingCoordinatesForNonAcceleratingProjectiles(
                translation, Vector3D.Zero, predictedPosition, (Vector3D)velocity, AiBlockSystem.MovementBlockMaxSpeed, float.MaxValue, false, out _, out var interceptPosition);

            if (closestPlanet != null)
            {
                var heightFromPredicted = closestPlanet.GetHeightFromSurface(interceptPosition) -
                                          AiBlockSystem.MovementBlockMinHeightAboveTerrain - 1;
                if (heightFromPredicted < 0)
                {
                    // The lift for the intercept point uses the gravity direction sampled at
                    // predictedPosition.
                    var gravityAtPosition = (Vector3D)MyGravityProviderSystem.CalculateNaturalGravityInPoint(predictedPosition);
                    interceptPosition += gravityAtPosition.Normalized() * heightFromPredicted;
                }
            }

            // One waypoint at the intercept point; its arrival triggers
            // AiBlockSystemOnMovementWaypointReached and the switch to RUNNING_THROUGH.
            var autopilotWaypoint = new MyAutopilotWaypoint(interceptPosition, "")
            {
                SerializeForCopy = false,
                // we do not want the ship do "fake" turns, just before stopping point
                StoppingTimeMultiplier = 0f,
                AdaptiveRotationSpeed = true,
                DistancePrecisionMultiplier = 10f
            };

            AiBlockSystem.SetMovementFlightMode(FlightMode.OneWay);
            AiBlockSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint> { autopilotWaypoint }, false);
        }

        /// <summary>
        /// Runs on the server only. While there is an enemy and the AI block component is
        /// activated, it writes Attacking during RUNNING_TO_TARGET and Retreating in every other
        /// mode, NONE included. The enemy is named by its grid for blocks, otherwise by display
        /// name, then Name. An empty name leaves the builder empty, but it is still assigned.
        /// </summary>
        private void UpdateSbForFlightBlock(SyncBase obj = null)
        {
            if (!Sync.IsServer)
            {
                return;
            }

            if (HasEnemy)
            {
                if (Entity is MyCubeBlock b && b.Components.TryGet<MyAiBlockComponent>(out var blockComponent) && blockComponent.IsActivated)
                {
                    StringBuilder sb = new StringBuilder();
                    string enemyName = "";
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

                    if (!string.IsNullOrEmpty(enemyName))
                    {
                        if (m_state.CurrentState == HitAndRunMode.RUNNING_TO_TARGET)
                        {
                            MyTexts.AppendFormat(sb, MySpaceTexts.FlightBlock_HitRun_StatusMessage_Attacking, enemyName);
                        }
                        else
                        {
                            MyTexts.AppendFormat(sb, MySpaceTexts.FlightBlock_HitRun_StatusMessage_Retreating, enemyName);
                        }
                    }
                    b.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = sb;
                }
            }
        }

        public override void OnAddedToScene()
        {
            base.OnAddedToScene();
            UpdateSbForFlightBlock();
        }

        /// <summary>
        /// Returns a fresh default definition when the block lacks this component, so the slider
        /// lambdas always have limits and defaults to read.
        /// </summary>
        private static MyOffensiveCombatHitAndRunDefinition GetDefinition<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                return component.m_componentDefinition;
            }

            return new MyOffensiveCombatHitAndRunDefinition();
        }

        public override void CreateTerminalControls<T>()
        {
            CreateStaticTerminalControls<T>();
        }

        /// <summary>
        /// Registers four sliders for block type T. Each reads its limits and default from the
        /// block's definition, reads and writes through the static accessors below, and is shown
        /// according to IsVisible for this component type. The shared weapon controls follow under
        /// the "HitAndRun" prefix.
        /// </summary>
        public static void CreateStaticTerminalControls<T>() where T : MyTerminalBlock
        {
            var breakOffDistanceSlider = new MyTerminalControlSlider<T>("OffensiveCombatHitAndRun_BreakOffDistance", MySpaceTexts.OffensiveCombatHitAndRun_BreakOffDistance_Title, MySpaceTexts.OffensiveCombatHitAndRun_BreakOffDistance_Tooltip);
            // Limits are read from each block's own definition when the control is queried, not
            // fixed at registration.
            breakOffDistanceSlider.SetLimits(b => GetDefinition(b).MinBreakOffDistance, b => GetDefinition(b).MaxBreakOffDistance);
            breakOffDistanceSlider.DefaultValueGetter = b => GetDefinition(b).DefaultBreakOffDistance;
            breakOffDistanceSlider.Getter = GetBreakOffDistance;
            breakOffDistanceSlider.Setter = SetBreakOffDistance;
            breakOffDistanceSlider.Writer = (b, result) =>
            {
                result.AppendDecimal(GetBreakOffDistance(b), 0).Append(" m");
            };
            breakOffDistanceSlider.Visible = IsVisible<T, MyOffensiveCombatHitAndRun>;
            breakOffDistanceSlider.EnableActions();
            MyTerminalControlFactory.AddControl(breakOffDistanceSlider);

            var retreatDistanceSlider = new MyTerminalControlSlider<T>("OffensiveCombatHitAndRun_RetreatDistance", MySpaceTexts.OffensiveCombatHitAndRun_RetreatDistance_Title, MySpaceTexts.OffensiveCombatHitAndRun_RetreatDistance_Tooltip);
            retreatDistanceSlider.SetLimits(b => GetDefinition(b).MinRetreatDistance, b => GetDefinition(b).MaxRetreatDistance);
            retreatDistanceSlider.DefaultValueGetter = b => GetDefinition(b).DefaultRetreatDistance;
            retreatDistanceSlider.Getter = GetRetreatDistance;
            retreatDistanceSlider.Setter = SetRetreatDistance;
            retreatDistanceSlider.Writer = (b, result) =>
            {
                result.AppendDecimal(GetRetreatDistance(b), 0).Append(" m");
            };
            retreatDistanceSlider.Visible = IsVisible<T, MyOffensiveCombatHitAndRun>;
            retreatDistanceSlider.EnableActions();
            MyTerminalControlFactory.AddControl(retreatDistanceSlider);

            var retreatTimeoutSlider = new MyTerminalControlSlider<T>("OffensiveCombatHitAndRun_RetreatTimeout", MySpaceTexts.OffensiveCombatHitAndRun_RetreatTimeout_Title, MySpaceTexts.OffensiveCombatHitAndRun_RetreatTimeout_Tooltip, true);
            retreatTimeoutSlider.SetLimits(b => GetDefinition(b).MinRetreatTimeout, b => GetDefinition(b).MaxRetreatTimeout);
            retreatTimeoutSlider.DefaultValueGetter = b => GetDefinition(b).DefaultRetreatTimeout;
            retreatTimeoutSlider.Getter = GetRetreatTimeout;
            retreatTimeoutSlider.Setter = SetRetreatTimeout;
            retreatTimeoutSlider.Writer = (b, result) =>
            {
                result.AppendDecimal(GetRetreatTimeout(b), 0).Append(" s");
            };
            retreatTimeoutSlider.Visible = IsVisible<T, MyOffensiveCombatHitAndRun>;
            retreatTimeoutSlider.EnableActions();
            MyTerminalControlFactory.AddControl(retreatTimeoutSlider);

            var retreatAngleSlider = new MyTerminalControlSlider<T>("OffensiveCombatHitAndRun_RetreatAngle", MySpaceTexts.OffensiveCombatHitAndRun_RetreatAngle_Title, MySpaceTexts.OffensiveCombatHitAndRun_RetreatAngle_Tooltip);
            retreatAngleSlider.SetLimits(b => GetDefinition(b).MinRetreatAngle, b => GetDefinition(b).MaxRetreatAngle);
            retreatAngleSlider.DefaultValueGetter = b => GetDefinition(b).DefaultRetreatAngle;
            retreatAngleSlider.Getter = GetRetreatAngle;
            retreatAngleSlider.Setter = SetRetreatAngle;
            retreatAngleSlider.Writer = (b, result) =>
            {
                result.AppendDecimal(GetRetreatAngle(b), 0).Append("°");
            };
            retreatAngleSlider.Visible = IsVisible<T, MyOffensiveCombatHitAndRun>;
            retreatAngleSlider.EnableActions();
            MyTerminalControlFactory.AddControl(retreatAngleSlider);

            CreateWeaponTerminalControls<T, MyOffensiveCombatHitAndRun>("HitAndRun");
        }

        protected override bool CheckForward(out Vector3D? direction)
        {
            // Null when no flight block is active, which makes the check fail.
            direction = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FLIGHT_BLOCK)?.Entity?.WorldMatrix.Forward.Normalized();
            return direction != null;
        }

        /// <summary>
        /// A gun counts as facing forward only when a forward vector exists and the gun lies within
        /// 1 degree of it.
        /// </summary>
        protected override bool CheckGunDirection(Vector3D gunFw, Vector3D? forwardNorm)
        {
            if (!forwardNorm.HasValue || !(Vector3D.Angle(gunFw, forwardNorm.Value) < MathHelper.ToRadians(1.0f)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes nothing unless this pattern is selected. A misaligned weapon is reported first,
        /// then mixed ammo, then the nominal text with typeId; when the block can work but typeId
        /// is null, the not-facing-forward warning is shown instead.
        /// </summary>
        public override void AppendCustomInfo(StringBuilder sb)
        {
            if (!IsSelected)
            {
                return;
            }
            var dir = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.FLIGHT_BLOCK)?.Entity?.WorldMatrix.Forward ?? Entity.WorldMatrix.Forward;

            GetInfoForCustomInfo(dir, out var canWork, out var truth, out var multiple, out var typeId, out var missedDirection);

            if (missedDirection)
            {
                sb.AppendLine(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_HitAndRun_WarningNotFacingForward));// OffensiveCombatHitAndRun is unable to work while its weapons are not facing forward
                return;
            }
            if (multiple)
            {
                sb.Append(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_WarningMultipleAmmo));
                return;
            }
            if (canWork)
            {
                if (typeId != null)
                {
                    string weaponsInformation = string.Format(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_Nominal), typeId);
                    sb.Append(weaponsInformation);
                }
                else
                {
                    sb.AppendLine(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_HitAndRun_WarningNotFacingForward));// OffensiveCombatHitAndRun is unable to work while its weapons are not facing forward
                }
            }
        }

        /// <summary>
        /// These getters return 0 when the block has no hit-and-run component.
        /// </summary>
        private static float GetBreakOffDistance<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                return component.m_breakOffDistance.Value;
            }
            return 0;
        }

        /// <summary>
        /// Raising break-off pushes the retreat distance up to keep the definition's spacing: with
        /// a difference of 100 and a retreat of 1000, setting break-off to 950 raises the retreat
        /// to 1050.
        /// </summary>
        private static void SetBreakOffDistance<T>(T b, float value) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                if (value + component.m_componentDefinition.RetreatDistanceToBreakOffDistanceDifference > component.m_retreatDistance.Value) // m_breakOffDistance should be less than m_retreatDistance
                {
                    component.m_retreatDistance.Value = value + component.m_componentDefinition.RetreatDistanceToBreakOffDistanceDifference;
                }
                component.m_breakOffDistance.Value = value;
            }
        }

        private static float GetRetreatDistance<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                return component.m_retreatDistance.Value;
            }
            return 0;
        }

        /// <summary>
        /// Lowering the retreat distance pulls break-off down: with a difference of 100 and a
        /// break-off of 850, setting the retreat to 900 lowers break-off to 800.
        /// </summary>
        private static void SetRetreatDistance<T>(T b, float value) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                if (value - component.m_componentDefinition.RetreatDistanceToBreakOffDistanceDifference < component.m_breakOffDistance.Value) // m_breakOffDistance should be less than m_retreatDistance
                {
                    component.m_breakOffDistance.Value = value - component.m_componentDefinition.RetreatDistanceToBreakOffDistanceDifference;
                }
                component.m_retreatDistance.Value = value;
            }
        }

        private static float GetRetreatTimeout<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                return component.m_retreatTimeout.Value;
            }
            return 0;
        }

        /// <summary>
        /// Timeout and angle have no cross-check with the other settings.
        /// </summary>
        private static void SetRetreatTimeout<T>(T b, float value) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                component.m_retreatTimeout.Value = value;
            }
        }

        private static float GetRetreatAngle<T>(T b) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                return component.m_retreatAngle.Value;
            }
            return 0;
        }

        private static void SetRetreatAngle<T>(T b, float value) where T : MyTerminalBlock
        {
            if (b.Components.TryGet<MyOffensiveCombatHitAndRun>(out var component))
            {
                component.m_retreatAngle.Value = value;
            }
        }

        /// <summary>
        /// Signature for candidate checks in GenerateDesiredVectorInGravity: the result says
        /// whether the direction is usable, and relevantRatio is the score, with higher preferred.
        /// </summary>
        private delegate bool Validation(Vector3D to, Vector3D fromPosition, Vector3D directionNotNormalized, Vector3D minusGravity, double distance, double desiredAngle, out float relevantRatio);
    }
}
