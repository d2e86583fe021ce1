// Engine stand-in: the AI component of an AI block. Its kind is the subtype of its builder (e.g. "Movement"); a loaded
// component is activated, and each change is announced to the grid's AI block system.
using Sandbox.Game.Screens.Terminal.Controls;
using System;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using VRage.Game.ModAPI;
using Sandbox.ModAPI;
using VRage.Game.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace Sandbox.Game.EntityComponents
{
    [MyComponentType(typeof(MyAiBlockComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_AiBlockComponent), true)]
    public partial class MyAiBlockComponent : MyEntityComponentBase, IMyAiBlockComponent, IMyTerminalControlsProviderComponent
    {
        private bool m_isActivated = true;

        public MyAiBlockType AiBlockType { get; set; }

        public Func<string> HudErrorStringGetter { get; set; }

        public event Action OnActivatedChanged;

        public bool IsActivated
        {
            get => m_isActivated;
            set
            {
                if (m_isActivated == value)
                    return;
                m_isActivated = value;
                OnActivatedChanged?.Invoke();
                (Entity as MyCubeBlock)?.CubeGrid?.GridSystems.AiBlockSystem.ActivateComponent(this);
            }
        }

        public int TerminalControlCreationPriority => 0;

        public void CreateTerminalControls<T>() where T : MyTerminalBlock { }

        public override bool IsSerialized() => true;

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            if (Enum.TryParse(builder.SubtypeName, out MyAiBlockType type))
                AiBlockType = type;
        }

        public override void OnAddedToContainer()
        {
            if (m_isActivated)
                (Entity as MyCubeBlock)?.CubeGrid?.GridSystems.AiBlockSystem.ActivateComponent(this);
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false) =>
            new MyObjectBuilder_AiBlockComponent { SubtypeName = AiBlockType.ToString() };
    }
}
