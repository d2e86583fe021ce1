// Engine stand-in: the autopilot of a flight block. It keeps the waypoints it is given, which one it flies to, its
// settings (its speed limit, minimum height and forward acceleration go to its grid's AI block system while it is the active flight block)
// and the task blocks' hooks, and sees when its grid reaches a waypoint; flying itself (thrust, gyros, physics) is not simulated.
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.ModAPI.Ingame;
using VRage.Game;
using VRage.Game.Components;
using VRage.Sync;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    [MyComponentType(typeof(MyAutopilotComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_AutopilotComponent), true)]
    public partial class MyAutopilotComponent : MyEntityComponentBase
    {
        private int m_currentWaypointIndex = -1, m_step = 1;

        public Sync<bool, SyncDirection.FromServer> AutoPilotEnabled { get; } = new Sync<bool, SyncDirection.FromServer>();
        public List<MyAutopilotWaypoint> Waypoints { get; } = new List<MyAutopilotWaypoint>();
        public FlightMode FlightMode { get; private set; }
        private float m_speedLimit, m_minHeightAboveTerrain, m_maxForwardAcceleration;

        /// <summary>The speed limit, raised on change and given to the grid's AI block system while this is its active flight block.</summary>
        public float SpeedLimit { get => m_speedLimit; set { m_speedLimit = value; OnSpeedLimitChanged?.Invoke(); GiveLimitsToAiBlockSystem(); } }

        public float MinHeightAboveTerrain { get => m_minHeightAboveTerrain; set { m_minHeightAboveTerrain = value; OnMinHeightAboveTerrainChanged?.Invoke(); GiveLimitsToAiBlockSystem(); } }

        /// <summary>The forward thrust the ship has for the autopilot; flying is not simulated, so a world or a test sets it.</summary>
        public float MaxForwardAcceleration { get => m_maxForwardAcceleration; set { m_maxForwardAcceleration = value; GiveLimitsToAiBlockSystem(); } }
        public float MinHeightAboveTerrainUnadjusted => MinHeightAboveTerrain;
        public float MinHeightAboveTerraingRaw => MinHeightAboveTerrain;
        public bool IsWaypointBelowMinHeight { get; set; }
        public bool IsUsingCollisionAvoidance { get; set; }
        public bool IsUsingCollisionAvoidanceForLogic => IsUsingCollisionAvoidance;
        public bool IsDockingModeEnabled { get; set; }
        public bool IsAlignedToGravity { get; set; }
        public bool IsMovementPaused { get; set; }
        public bool IsWorkAreaReturningToStart { get; set; }
        public Vector3D WorkAreaStartForward { get; set; }
        public bool PreciseRotation { get; set; }
        public float MaxPitchAngle { get; set; }
        public float MaxRollAngle { get; set; }
        public Vector3D? LookAtPosition { get; set; }
        public Base6Directions.DirectionFlags FacingDirection { get; set; } = Base6Directions.DirectionFlags.Forward;
        public QuaternionD? ForcedRotation { get; private set; }
        public CustomLookAtInterceptor CustomLookAtPositionInterceptor { get; set; }
        public CustomMovementFunction CustomMovementFunction { get; private set; }
        public CustomAdjustWaypointAboveMinHeightFunction CustomAdjustWaypointAboveMinHeightFunction { get; private set; }
        public bool IsIdle => CurrentWaypoint == null;
        public Vector3D ReferencePosition => Entity.PositionComp.GetPosition();
        public string CurrentWaypointName => CurrentWaypoint?.Name;

        public event Action<MyAutopilotWaypoint> OnWaypointReached;
        public event Action OnSpeedLimitChanged, OnMinHeightAboveTerrainChanged, OnCurrentWaypointChanged, OnCurrentWaypointIndexChanged;

        public int CurrentWaypointIndex
        {
            get => m_currentWaypointIndex;
            private set
            {
                m_currentWaypointIndex = value;
                OnCurrentWaypointIndexChanged?.Invoke();
                OnCurrentWaypointChanged?.Invoke();
            }
        }

        public MyAutopilotWaypoint CurrentWaypoint
        {
            get => m_currentWaypointIndex >= 0 && m_currentWaypointIndex < Waypoints.Count ? Waypoints[m_currentWaypointIndex] : null;
            set => CurrentWaypointIndex = value == null ? -1 : Waypoints.IndexOf(value);
        }

        /// <summary>The radius (per unit of a waypoint's distance precision) of the sphere around a waypoint in which it counts as reached.</summary>
        public static double GetDestinationTriggerSphereScaleFactor(MyCubeSize gridSize) => gridSize == MyCubeSize.Large ? 2.5 : 0.5;

        /// <summary>While its block's AI is its grid's active flight AI, the AI block system takes this autopilot's limits.</summary>
        internal void GiveLimitsToAiBlockSystem()
        {
            var ai = (Entity as MyCubeBlock)?.CubeGrid?.GridSystems.AiBlockSystem;
            if (ai == null || ai.GetActiveAiComponent(VRage.Game.ModAPI.MyAiBlockType.Movement)?.Entity != Entity)
                return;
            ai.MovementBlockMaxSpeed = SpeedLimit;
            ai.MovementBlockMaxForwardAcceleration = MaxForwardAcceleration;
            ai.MovementBlockMinHeightAboveTerrain = MinHeightAboveTerrain;
        }

        public override void OnAddedToContainer() => GiveLimitsToAiBlockSystem();

        public void SetAutoPilotEnabled(bool enabled) => AutoPilotEnabled.Value = enabled;
        public void SetAutopilot(bool enabled) { }
        public void RemoveAutoPilot() { }
        public void ChangeFlightMode(FlightMode mode, bool activated) => FlightMode = mode;

        /// <summary>Takes the new list; the course starts again at its first waypoint unless the current one is kept and still in it.</summary>
        public void SetWaypoints(List<MyAutopilotWaypoint> waypoints, bool continueOnCurrentCourse, bool continueOnReversedCourse, bool updateDampingIfDisabled)
        {
            MyAutopilotWaypoint current = CurrentWaypoint;
            Waypoints.Clear();
            if (waypoints != null)
                Waypoints.AddRange(waypoints);
            m_step = 1;
            CurrentWaypointIndex = continueOnCurrentCourse && current != null && Waypoints.Contains(current) ? Waypoints.IndexOf(current) : (Waypoints.Count > 0 ? 0 : -1);
        }

        public void SetWaypoint(MyAutopilotWaypoint waypoint) => SetWaypoints(new List<MyAutopilotWaypoint> { waypoint }, false, false, false);

        public void ClearWaypoints(bool clearCurrent) => SetWaypoints(null, false, false, false);

        public void RemoveWaypoint(MyAutopilotWaypoint waypoint)
        {
            MyAutopilotWaypoint current = CurrentWaypoint;
            Waypoints.Remove(waypoint);
            CurrentWaypoint = current == waypoint ? null : current;
        }

        public void AddWaypointBroadcast(MatrixD matrix, long relatedEntityId, string name) =>
            Waypoints.Add(new MyAutopilotWaypoint(matrix, name) { RelatedEntityId = relatedEntityId });

        public void OnRemoveWaypoints(int[] indexes)
        {
            foreach (int index in indexes)
                RemoveWaypoint(Waypoints[index]);
        }

        public void UpdateWaypointMatrix(MatrixD matrix)
        {
            if (CurrentWaypoint != null)
                CurrentWaypoint.Matrix = matrix;
        }

        public void ForceRotateRequested(QuaternionD? rotation) => ForcedRotation = rotation;
        public void ForceRotateToLookAtRequested(bool rotate) { }
        public void SetCustomMovementFunction(CustomMovementFunction function) => CustomMovementFunction = function;
        public void SetCustomAdjustWaypointAboveMinHeightFunction(CustomAdjustWaypointAboveMinHeightFunction function) => CustomAdjustWaypointAboveMinHeightFunction = function;
        /// <summary>Where the autopilot looks: from its block to the look-at point (as its interceptor gives it); none without one.</summary>
        public Vector3D? GetCurrentLookVector()
        {
            Vector3D? lookAt = CustomLookAtPositionInterceptor?.Invoke(LookAtPosition) ?? LookAtPosition;
            return lookAt.HasValue ? lookAt.Value - ReferencePosition : null;
        }
        public void OnEvasiveManeuversChanged(int interval, int duration) { }
        public void RaisePropertiesChangedRemote() { }
        public void AddedToScene() { }
        public void UpdateOnceBeforeFrame() { }
        public void UpdateAfterSimulation10() { }
        /// <summary>
        /// A steering step: while on (and its block works), the autopilot asks where it looks (its look-at hook), as it turns to it; it flies nothing. With its
        /// block inside the current waypoint's trigger sphere it takes the next waypoint (one way: none after the last; circle: the first
        /// again; patrol: back along the course) and tells its flight block and its grid's AI blocks that the waypoint is reached.
        /// </summary>
        public void UpdateAutopilot()
        {
            if (!AutoPilotEnabled || (Entity as MyCubeBlock)?.IsWorking == false)
                return;
            GetCurrentLookVector();
            MyAutopilotWaypoint reached = CurrentWaypoint;
            MyCubeGrid grid = (Entity as MyCubeBlock)?.CubeGrid;
            if (reached == null || grid == null || Vector3D.Distance(ReferencePosition, reached.Coords) > GetDestinationTriggerSphereScaleFactor(grid.GridSizeEnum) * reached.DistancePrecisionMultiplier)
                return;
            int next = CurrentWaypointIndex + m_step;
            if ((next < 0 || next >= Waypoints.Count) && FlightMode == FlightMode.Patrol && Waypoints.Count > 1)
                next = CurrentWaypointIndex + (m_step = -m_step);
            CurrentWaypointIndex = next >= 0 && next < Waypoints.Count ? next : FlightMode == FlightMode.Circle ? 0 : -1;
            OnWaypointReached?.Invoke(reached);
            grid.GridSystems.AiBlockSystem.RaiseMovementWaypointReached(reached);
        }
    }
}
