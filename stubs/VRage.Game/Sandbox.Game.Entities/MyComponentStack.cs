// Engine stand-in: the components a block is built of; only its integrity, which a world or a test sets.
using System;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities
{
    public partial class MyComponentStack : IMyComponentStack
    {
        private float m_integrityRatio = 1f;

        public float IntegrityRatio
        {
            get => m_integrityRatio;
            set
            {
                float old = m_integrityRatio;
                m_integrityRatio = value;
                IntegrityChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyComponentStack, float, float> IntegrityChanged;
    }
}
