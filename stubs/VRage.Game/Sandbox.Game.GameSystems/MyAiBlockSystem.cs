// Engine stand-in: a grid's AI block system. It keeps the active AI component of each kind and the orders the task
// blocks give (waypoints, flight mode, look-at, rotation, limits), and passes each order on at once by its event, as the
// flight movement block subscribes to them; the queries ask the functions the flight block registers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sandbox.Game.Entities;
using VRage.Game.ModAPI;
using Sandbox.Game.EntityComponents;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using VRage.Game;
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyAiBlockSystem
    {
        private readonly Dictionary<MyAiBlockType, IMyAiBlockComponent> m_activeComponents = new Dictionary<MyAiBlockType, IMyAiBlockComponent>();
        private float m_maxSpeed, m_maxForwardAcceleration, m_minHeightAboveTerrain;

        public event Action<IMyAiBlockComponent> IsActiveComponentChanged, IsActiveComponentChangedServer, BeforeComponentDisabled;
        public event Action<MyAutopilotWaypoint> MovementWaypointReached, MovementWaypointReceived;
        public event Action<List<MyAutopilotWaypoint>, bool, bool> MovementWaypointsChanged;
        public event Action<List<MyAutopilotWaypoint>, MyAutopilotWaypoint> MovementWaypointsChangedAndContinue;
        public event Action<MatrixD> MovementWaypointMatrixChanged;
        public event Action<FlightMode> MovementFlightModeChanged;
        public event Action<Vector3D?> LookAtPositionChanged;
        public event Action<Base6Directions.DirectionFlags> LookAtFacingDirectionChanged;
        public event Action<QuaternionD?> ForceRotateRequested;
        public event Action<bool> ForceRotateToLookAtRequested, SetPreciseRotationRequested, WorkAreaToolBusyChanged, WorkAreaBlockActiveChanged;
        public event Action<bool, Vector3D> WorkAreaReturningToStartChanged;
        public event Action<CustomMovementFunction> CustomMovementFunctionChanged;
        public event Action<CustomAdjustWaypointAboveMinHeightFunction> CustomAdjustWaypointAboveMinHeightFunctionChanged;
        public event Action<CustomLookAtInterceptor> CustomLookAtInterceptorFunctionChanged;
        public event Action<float> FollowHomeMaxRangeChanged, MovementBlockMaxSpeedChanged, MovementBlockMaxForwardAccelerationChanged, MovementBlockMinHeightAboveTerrainChanged;
        public event Action<int, int> OnEvasiveManeuversChanged;
        public event Action<MyCubeGrid, MyObjectBuilder_CubeGrid> OnGridCopy;
        public event Func<int> GetCurrentWaypointIndex;
        public event Func<string> GetCurrentWaypointName;
        public event Func<MyAutopilotWaypoint> GetCurrentWaypoint;
        public event Func<QuaternionD?> GetForceRotateTo;

        public List<Func<Vector3D?>> GetReferencePositionFuncs { get; } = new List<Func<Vector3D?>>();
        public List<Func<bool>> HasActiveWaypointFuncs { get; } = new List<Func<bool>>();

        public bool CombatStateActive { get; private set; }
        public StringBuilder FlightBlockAditionalDetailInfo { get; set; }
        public Tuple<bool, long> ForceCollisionAvoidanceDisable { get; set; }
        public float MovementBlockMaxPitch { get; set; }
        public float FollowHomeMaxRange { get; private set; }
        public List<MyAutopilotWaypoint> MovementWaypoints { get; private set; }
        public FlightMode MovementFlightMode { get; private set; }
        public Vector3D? LookAtPosition { get; private set; }

        public float MovementBlockMaxSpeed { get => m_maxSpeed; set { m_maxSpeed = value; MovementBlockMaxSpeedChanged?.Invoke(value); } }
        public float MovementBlockMaxForwardAcceleration { get => m_maxForwardAcceleration; set { m_maxForwardAcceleration = value; MovementBlockMaxForwardAccelerationChanged?.Invoke(value); } }
        public float MovementBlockMinHeightAboveTerrain { get => m_minHeightAboveTerrain; set { m_minHeightAboveTerrain = value; MovementBlockMinHeightAboveTerrainChanged?.Invoke(value); } }

        public static bool CanAiBlockBeShown(MyCubeBlock block) => true;

        /// <summary>An activated component becomes the active one of its kind (a flight block's autopilot gives its limits); a deactivated active one is dropped.</summary>
        public void ActivateComponent(IMyAiBlockComponent component)
        {
            if (component.IsActivated)
            {
                m_activeComponents[component.AiBlockType] = component;
                component.Entity?.Components.Get<MyAutopilotComponent>()?.GiveLimitsToAiBlockSystem();
            }
            else if (GetActiveAiComponent(component.AiBlockType) == component)
            {
                BeforeComponentDisabled?.Invoke(component);
                m_activeComponents.Remove(component.AiBlockType);
            }
            IsActiveComponentChanged?.Invoke(component);
            IsActiveComponentChangedServer?.Invoke(component);
        }

        public IMyAiBlockComponent GetActiveAiComponent(MyAiBlockType type) => m_activeComponents.GetValueOrDefault(type);

        public bool HasActiveBlockOfType(MyAiBlockType type, bool sameConstruct = false) => GetActiveAiComponent(type)?.IsActivated == true;

        public void SetCombatState(bool active) => CombatStateActive = active;

        public void SetMovementWaypoints(List<MyAutopilotWaypoint> waypoints, bool resetCurrent = true, bool exchange = false, bool ignoreFirst = true)
        {
            MovementWaypoints = waypoints;
            if (exchange)
                MovementWaypointsChangedAndContinue?.Invoke(waypoints, GetMovementWaypoint());
            else
                MovementWaypointsChanged?.Invoke(waypoints, !resetCurrent, false);
        }

        public void SetMovementWaypoint(MyAutopilotWaypoint waypoint) => MovementWaypointReceived?.Invoke(waypoint);
        /// <summary>The grid's autopilot reached the waypoint (and took the next one).</summary>
        public void RaiseMovementWaypointReached(MyAutopilotWaypoint waypoint) => MovementWaypointReached?.Invoke(waypoint);
        public void UpdateMovementWaypointMatrix(MatrixD matrix) => MovementWaypointMatrixChanged?.Invoke(matrix);
        public void SetMovementFlightMode(FlightMode mode) { MovementFlightMode = mode; MovementFlightModeChanged?.Invoke(mode); }
        public void SetLookAtPosition(Vector3D? position) { LookAtPosition = position; LookAtPositionChanged?.Invoke(position); }
        public void SetLookAtFacingDirection(Base6Directions.DirectionFlags direction) => LookAtFacingDirectionChanged?.Invoke(direction);
        public void SetForceRotate(QuaternionD? rotation) => ForceRotateRequested?.Invoke(rotation);
        public void SetForceRotateToLookAt(bool rotate) => ForceRotateToLookAtRequested?.Invoke(rotate);
        public void SetPreciseRotation(bool precise) => SetPreciseRotationRequested?.Invoke(precise);
        public void SetCustomMovementFunction(CustomMovementFunction function) => CustomMovementFunctionChanged?.Invoke(function);
        public void SetCustomAdjustWaypointAboveMinHeightFunction(CustomAdjustWaypointAboveMinHeightFunction function) => CustomAdjustWaypointAboveMinHeightFunctionChanged?.Invoke(function);
        public void SetCustomLookAtInterceptor(CustomLookAtInterceptor function) => CustomLookAtInterceptorFunctionChanged?.Invoke(function);
        public void SetFollowHomeMaxRange(float range) { FollowHomeMaxRange = range; FollowHomeMaxRangeChanged?.Invoke(range); }
        public void SetAutopilotEvasiveManeuvers(int interval, int duration) => OnEvasiveManeuversChanged?.Invoke(interval, duration);
        public void OnOverrideCollisionAvoidanceChanged(bool disable, long entityId) => ForceCollisionAvoidanceDisable = new Tuple<bool, long>(disable, entityId);

        public MyAutopilotWaypoint GetMovementWaypoint() => GetCurrentWaypoint?.Invoke();
        public QuaternionD? GetForcedRotation() => GetForceRotateTo?.Invoke();
        public Vector3D? GetReferencePosition() => GetReferencePositionFuncs.Select(f => f()).FirstOrDefault(p => p.HasValue);
        public bool HasActiveWaypoint() => HasActiveWaypointFuncs.Any(f => f());
    }
}
