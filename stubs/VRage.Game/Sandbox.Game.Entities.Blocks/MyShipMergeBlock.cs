// Engine stand-in: a merge block: its merge state comes from the world or is set by the host's driver (as the engine's physics would) or a
// test; each change is raised, and it saves its state.
using System;
using Sandbox.Game.Entities.Cube;
using SpaceEngineers.Game.ModAPI;
using SpaceEngineers.Game.ModAPI.Ingame;
using VRage.Game;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_MergeBlock))]
    public partial class MyShipMergeBlock : MyFunctionalBlock, IMyShipMergeBlock
    {
        private MergeState m_state;

        public MergeState State
        {
            get => m_state;
            set
            {
                if (m_state == value)
                    return;
                m_state = value;
                MergeStateChanged?.Invoke(this);
            }
        }

        public event Action<IMyShipMergeBlock> MergeStateChanged;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_state = (builder as MyObjectBuilder_MergeBlock)?.State ?? MergeState.None;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_MergeBlock merge)
                merge.State = State;
            return builder;
        }
    }
}
