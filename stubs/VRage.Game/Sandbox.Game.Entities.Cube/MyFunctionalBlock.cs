// Engine stand-in: a block that may be switched on and off; it works while it is enabled.
using System;
using System.Linq;
using System.Text;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.EntityComponents;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Utils;

namespace Sandbox.Game.Entities.Cube
{
    [MyCubeBlockType(typeof(MyObjectBuilder_FunctionalBlock))]
    public partial class MyFunctionalBlock : MyTerminalBlock, IMyFunctionalBlock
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

        // The hooks components use on a functional block: its update before the next frame, its custom info and its emissive lights (nothing is drawn
        // offline).
        public event Action OnUpdateBeforenextFrame;
        public event Action<MyTerminalBlock, StringBuilder> AppendingCustomInfo;
        public event Func<MyStringHash?> GetEmissiveStateHashFromComponent;

        public bool HandleEmissiveStateChange { get; set; } = true;

        public override void UpdateOnceBeforeFrame()
        {
            base.UpdateOnceBeforeFrame();
            OnUpdateBeforenextFrame?.Invoke();
        }

        // Whether a block works in creative mode (a world or a test sets it).
        public bool IsCreativeModeEnabled { get; set; }

        // The mod interface of a block that may be switched on and off.
        private Action<IMyTerminalBlock> m_enabledChangedModApi;

        event Action<IMyTerminalBlock> IMyFunctionalBlock.EnabledChanged
        {
            add => m_enabledChangedModApi += value;
            remove => m_enabledChangedModApi -= value;
        }

        // The block's resource sink and source (components of it), components that decide whether it works, and its sound emitter.
        public MyFunctionalBlock()
        {
            ResourceSink = new MyResourceSinkComponent();
            Components.Add(ResourceSink);
            Components.Add(new MyResourceSourceComponent());
        }

        public MyEntity3DSoundEmitter m_soundEmitter = new MyEntity3DSoundEmitter();

        /// <summary>The block works only while each handler says so.</summary>
        public event Func<bool> GetIsWorking;

        private bool ComponentsAllowWorking() => GetIsWorking?.GetInvocationList().All(handler => ((Func<bool>)handler)()) ?? true;

        // A block with the generic screen: its panel (made when it inits, also the only panel of its screens), the textures selected on it (an
        // image picker's selection takes the place of the one before), and the calls when the block starts or stops working.
        public virtual bool UseGenericLcd => false;

        public MyTextPanelComponent PanelComponent { get; private set; }

        public MyMultiTextPanelComponent MultiTextPanel { get; set; }

        protected virtual void OnStartWorking() { }

        protected virtual void OnStopWorking() { }

        public void OnSelectImageSuccess(int panelIndex, int[] selection)
        {
            PanelComponent?.ClearSelectedItems();
            PanelComponent?.SelectItems(selection, false);
        }

        /// <summary>The screen is made as the block inits (its owners set it up before the next frame), and follows its working state.</summary>
        private void InitLcd()
        {
            if (!UseGenericLcd || PanelComponent != null)
                return;
            PanelComponent = new MyTextPanelComponent();
            MultiTextPanel = new MyMultiTextPanelComponent { Panels = { PanelComponent } };
            NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
            IsWorkingChanged += block =>
            {
                if (IsWorking)
                    OnStartWorking();
                else
                    OnStopWorking();
            };
        }
    }
}
