// Engine stand-in: a block's stored power; its ratio is set by a world or a test, and each change is raised.
using System;
using Sandbox.ModAPI;
using VRage.Game.Components;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyEntityCapacitorComponent : MyEntityComponentBase, IMyStoredPowerRatio
    {
        private float m_storedPowerRatio;

        public float StoredPowerRatio
        {
            get => m_storedPowerRatio;
            set
            {
                float old = m_storedPowerRatio;
                m_storedPowerRatio = value;
                StoredPowerRatioChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyStoredPowerRatio, float, float> StoredPowerRatioChanged;
    }
}
