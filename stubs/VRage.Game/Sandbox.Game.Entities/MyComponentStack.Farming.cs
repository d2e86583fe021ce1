// Engine stand-in: whether the block's components make it functional (set by a world or a test; each change raised).
using System;

namespace Sandbox.Game.Entities
{
    public partial class MyComponentStack
    {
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
