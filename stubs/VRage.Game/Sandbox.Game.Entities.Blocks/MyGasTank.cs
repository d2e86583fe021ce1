// Engine stand-in: a gas tank: its fill ratio comes from the world or is set by the host's gas system or a test; each change is raised,
// and it saves its ratio.
using System;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Game;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_GasTank))]
    public partial class MyGasTank : MyFunctionalBlock, IMyGasTank
    {
        private double m_filledRatio;

        public double FilledRatio
        {
            get => m_filledRatio;
            set
            {
                if (m_filledRatio == value)
                    return;
                double old = m_filledRatio;
                m_filledRatio = value;
                FilledRatioChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyGasTank, double, double> FilledRatioChanged;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_filledRatio = (builder as MyObjectBuilder_GasTank)?.FilledRatio ?? 0;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_GasTank tank)
                tank.FilledRatio = FilledRatio;
            return builder;
        }
    }
}
