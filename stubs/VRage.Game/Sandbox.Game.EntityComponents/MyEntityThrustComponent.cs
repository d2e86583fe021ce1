// Engine stand-in: a grid's thrust: the thrust asked for by the pilot and the autopilot, and which directions have thrusters.
using System;
using VRage.Game.Components;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyEntityThrustComponent : MyEntityComponentBase
    {
        public const float MAX_DISTANCE_RELATIVE_DAMPENING = 100f;

        public event Action OnThrustConfigurationChanged;

        public Vector3 ControlThrust { get; set; }
        public Vector3 AutoPilotControlThrust { get; set; }
        public bool AutoPilotControlThrustDampenersEnabled { get; set; }
        public bool AutopilotEnabled { get; set; }
        public float RelativeDampeningDistance { get; set; } = MAX_DISTANCE_RELATIVE_DAMPENING;
        public bool ThrustersInAllDirections { get; set; } = true;

        public bool HasThrustersInAllDirectionsAllFuelTypes() => ThrustersInAllDirections;
    }
}
