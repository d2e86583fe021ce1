// Engine stand-in: a block that may be switched on and off; it works while it is enabled.
using System;
using VRage.Game;

namespace Sandbox.Game.Entities.Cube
{
    [MyCubeBlockType(typeof(MyObjectBuilder_FunctionalBlock))]
    public partial class MyFunctionalBlock : MyTerminalBlock
    {
        private bool m_enabled = true;

        public event Action<MyTerminalBlock> EnabledChanged;

        public bool Enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                OnEnabledChanged();
                EnabledChanged?.Invoke(this);
                m_enabledChangedModApi?.Invoke(this);
            }
        }

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            m_enabled = (builder as MyObjectBuilder_FunctionalBlock)?.Enabled ?? true;
            InitLcd();
            base.Init(builder, cubeGrid);
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_FunctionalBlock functional)
                functional.Enabled = Enabled;
            return builder;
        }

        protected virtual void OnEnabledChanged() => UpdateIsWorking();

        protected override bool CheckIsWorking() => Enabled && base.CheckIsWorking() && ComponentsAllowWorking();
    }
}
