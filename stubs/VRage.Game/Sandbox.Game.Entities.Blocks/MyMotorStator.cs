// Engine stand-in: a rotor or hinge stator: its angle and its attached top come from the world or are set by the host's driver (as the engine's
// physics or a player would) or a test; each change is raised, and it saves both. The top is kept by its entity id and found in the world.
using System;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_MotorStator))]
    public partial class MyMotorStator : MyFunctionalBlock, IMyMotorStator
    {
        private float m_angle;

        private long? m_topBlockId;

        /// <summary>The angle in radians.</summary>
        public float Angle
        {
            get => m_angle;
            set
            {
                if (m_angle == value)
                    return;
                float old = m_angle;
                m_angle = value;
                AngleChanged?.Invoke(this, old, value);
            }
        }

        public event Action<IMyMotorStator, float, float> AngleChanged;

        /// <summary>The attached top block (on its own grid), or null when detached.</summary>
        public MyCubeBlock Top
        {
            get => m_topBlockId.HasValue ? MyEntities.GetEntityById(m_topBlockId.Value) as MyCubeBlock : null;
            set
            {
                if (m_topBlockId == value?.EntityId)
                    return;
                m_topBlockId = value?.EntityId;
                OnAttachedChanged?.Invoke(this);
            }
        }

        public MyCubeGrid TopGrid => Top?.CubeGrid;

        IMyCubeBlock IMyMechanicalConnectionBlock.Top => Top;

        IMyCubeGrid IMyMechanicalConnectionBlock.TopGrid => TopGrid;

        public event Action<IMyMechanicalConnectionBlock> OnAttachedChanged;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_angle = (builder as MyObjectBuilder_MotorStator)?.Angle ?? 0f;
            m_topBlockId = (builder as MyObjectBuilder_MotorStator)?.TopBlockId;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_MotorStator stator)
            {
                stator.Angle = Angle;
                stator.TopBlockId = m_topBlockId;
            }
            return builder;
        }
    }
}
