// Engine stand-in: the components a block is built of; only its integrity and build level, which a world or a test sets.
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

        /// <summary>How far the block is built (a ratio of its maximum integrity), which a world sets.</summary>
        public float BuildRatio { get; set; } = 1f;

        // Whether the block's components make it functional (set by a world or a test; each change raised).
        private bool m_isFunctional = true;

        public bool IsFunctional
        {
            get => m_isFunctional;
            set
            {
                if (m_isFunctional == value)
                    return;
                m_isFunctional = value;
                IsFunctionalChanged?.Invoke();
            }
        }

        public event Action IsFunctionalChanged;

        public event Action<MyComponentStack, float, float> BuildIntegrityChanged;
    }
}
