// Engine stand-in: a thruster: the thrust it gives (in percent of its maximum) comes from the world or is set by the host's driver (as the
// ship's controls or an override would) or a test; each change is raised, and it saves its thrust.
using System;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Game;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Thrust))]
    public partial class MyThrust : MyFunctionalBlock, IMyThrust
    {
        private float m_currentThrustPercentage;

        public float CurrentThrustPercentage
        {
            get => m_currentThrustPercentage;
            set
            {
                if (m_currentThrustPercentage == value)
                    return;
                float old = m_currentThrustPercentage;
                m_currentThrustPercentage = value;
                ThrustChanged?.Invoke(this, old, value);
            }
        }

        public event Action<Sandbox.ModAPI.Ingame.IMyThrust, float, float> ThrustChanged;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_currentThrustPercentage = (builder as MyObjectBuilder_Thrust)?.CurrentThrustPercentage ?? 0f;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_Thrust thrust)
                thrust.CurrentThrustPercentage = CurrentThrustPercentage;
            return builder;
        }
    }
}
