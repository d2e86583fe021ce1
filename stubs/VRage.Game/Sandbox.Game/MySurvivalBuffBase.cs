// Engine stand-in: a survival buff of a character; its level indexes the per-level values of its definition, and it applies itself when added to its character and when its level changes.
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities.Character;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Utils;

namespace Sandbox.Game
{
    public abstract partial class MySurvivalBuffBase : MyEntityComponentBase
    {
        protected float[] m_statValuePerLevel;

        protected MyCharacter m_character;

        private int m_level;

        public int Level
        {
            get => m_level;
            set
            {
                m_level = value;
                ApplyBuff();
            }
        }

        public abstract MyStringId NameId { get; }

        protected abstract void ApplyBuff();

        public float GetCurrentBuffValue() => m_statValuePerLevel?[Level] ?? 0f;

        public virtual string GetCurrentBuffValueString() => GetCurrentBuffValue().ToString();

        public override void Init(MyComponentDefinitionBase definition) => m_statValuePerLevel = (definition as MySurvivalBuffBaseDefinition)?.StatValuePerLevel;

        public override void OnAddedToContainer()
        {
            m_character = Entity as MyCharacter;
            ApplyBuff();
        }

        public override bool IsSerialized() => true;

        public override void Deserialize(MyObjectBuilder_ComponentBase builder) => m_level = (builder as MyObjectBuilder_SurvivalBuffBase)?.Level ?? 0;

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = base.Serialize(copy) as MyObjectBuilder_SurvivalBuffBase;
            if (builder != null)
                builder.Level = Level;
            return builder;
        }
    }
}
