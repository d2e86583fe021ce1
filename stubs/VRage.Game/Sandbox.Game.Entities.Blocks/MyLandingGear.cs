// Engine stand-in: a landing gear: its lock mode (unlocked, ready to lock, locked) comes from the world or is set by the host's driver (as the
// engine's physics or a player would) or a test; each change is raised with the mode before it, and it saves its mode.
using System;
using Sandbox.Game.Entities.Cube;
using SpaceEngineers.Game.ModAPI;
using SpaceEngineers.Game.ModAPI.Ingame;
using VRage.Game;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_LandingGear))]
    public partial class MyLandingGear : MyFunctionalBlock, IMyLandingGear
    {
        private LandingGearMode m_lockMode;

        public LandingGearMode LockMode
        {
            get => m_lockMode;
            set
            {
                if (m_lockMode == value)
                    return;
                LandingGearMode old = m_lockMode;
                m_lockMode = value;
                LockModeChanged?.Invoke(this, old);
            }
        }

        public bool IsLocked => m_lockMode == LandingGearMode.Locked;

        public event Action<IMyLandingGear, LandingGearMode> LockModeChanged;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_lockMode = (builder as MyObjectBuilder_LandingGear)?.LockMode ?? LandingGearMode.Unlocked;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_LandingGear gear)
                gear.LockMode = LockMode;
            return builder;
        }
    }
}
