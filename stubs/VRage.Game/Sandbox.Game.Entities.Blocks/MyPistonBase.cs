// Engine stand-in: a piston: while it works it extends at its definition's speed to its maximum (no physics); a test may set its position. Each change of position is raised.
using System;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_PistonBase))]
    public partial class MyPistonBase : MyFunctionalBlock, IMyPistonBase
    {
        private float m_currentPosition;

        private MyPistonBaseDefinition Definition => BlockDefinition as MyPistonBaseDefinition ?? new MyPistonBaseDefinition { Maximum = 10f, MaxVelocity = 5f };

        public float CurrentPosition
        {
            get => m_currentPosition;
            set
            {
                float previous = NormalizedPosition;
                m_currentPosition = MathHelper.Clamp(value, Definition.Minimum, Definition.Maximum);
                if (NormalizedPosition != previous)
                    NormalizedPositionChanged?.Invoke(this, previous, NormalizedPosition);
            }
        }

        public float NormalizedPosition => (m_currentPosition - Definition.Minimum) / (Definition.Maximum - Definition.Minimum);

        public event Action<IMyPistonBase, float, float> NormalizedPositionChanged;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_currentPosition = Definition.Minimum;
            NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        public override void UpdateAfterSimulation()
        {
            if (IsWorking)
                CurrentPosition += Definition.MaxVelocity / 60f;
        }
    }
}
