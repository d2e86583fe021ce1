// Engine stand-in: a reactor as a power producer; its output ratio is set by a test or the game, and each change is raised.
using System;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Reactor))]
    public partial class MyReactor : MyFunctionalBlock, IMyPowerProducer
    {
        private float m_currentOutputRatio;

        public float CurrentOutputRatio
        {
            get => m_currentOutputRatio;
            set
            {
                float old = m_currentOutputRatio;
                m_currentOutputRatio = value;
                CurrentOutputRatioChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyPowerProducer, float, float> CurrentOutputRatioChanged;
    }
}
