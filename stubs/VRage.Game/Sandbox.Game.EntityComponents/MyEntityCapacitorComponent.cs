// Engine stand-in: a block's stored power; its ratio comes from the world (its builder) or is set by the host's power system or a test,
// each change is raised, and it saves its ratio.
using System;
using Sandbox.ModAPI;
using VRage.Game.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ObjectBuilders.Components;

namespace Sandbox.Game.EntityComponents
{
    [MyComponentBuilder(typeof(MyObjectBuilder_EntityCapacitorComponent), true)]
    public partial class MyEntityCapacitorComponent : MyEntityComponentBase, IMyStoredPowerRatio
    {
        private float m_storedPowerRatio;

        public float StoredPowerRatio
        {
            get => m_storedPowerRatio;
            set
            {
                if (m_storedPowerRatio == value)
                    return;
                float old = m_storedPowerRatio;
                m_storedPowerRatio = value;
                StoredPowerRatioChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyStoredPowerRatio, float, float> StoredPowerRatioChanged;

        public override bool IsSerialized() => true;

        public override void Deserialize(MyObjectBuilder_ComponentBase builder) =>
            StoredPowerRatio = (builder as MyObjectBuilder_EntityCapacitorComponent)?.StoredPowerRatio ?? 0f;

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = (MyObjectBuilder_EntityCapacitorComponent)base.Serialize(copy);
            builder.StoredPowerRatio = StoredPowerRatio;
            return builder;
        }
    }
}
