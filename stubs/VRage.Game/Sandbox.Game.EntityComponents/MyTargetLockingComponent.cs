// Engine stand-in: a character's target locking; the distance to its target is set by a world or a test, and each change is raised.
using System;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyTargetLockingComponent : MyEntityComponentBase, IMyDistanceToLockedTarget
    {
        private float m_distanceToLockedTarget = float.NaN;

        public float DistanceToLockedTarget
        {
            get => m_distanceToLockedTarget;
            set
            {
                float old = m_distanceToLockedTarget;
                m_distanceToLockedTarget = value;
                DistanceToLockedTargetChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyDistanceToLockedTarget, float, float> DistanceToLockedTargetChanged;
    }
}
