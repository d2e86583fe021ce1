// Engine stand-in: the base of every component (entity and session components): its container and its saved state.
using System.Reflection;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Game.Components.Interfaces;

namespace VRage.Game.Components
{
    public abstract partial class MyComponentBase
    {
        protected MyComponentBase() => VRage.Sync.SyncBase.CreateFields(this);

        public MyComponentContainer ContainerBase { get; private set; }

        public virtual string ComponentTypeDebugString => GetType().Name;

        public virtual void SetContainer(IMyComponentContainer container)
        {
            if (container == null && ContainerBase != null)
                OnBeforeRemovedFromContainer();
            ContainerBase = container as MyComponentContainer;
            if (container != null)
                OnAddedToContainer();
        }

        public virtual void OnAddedToContainer() { }

        public virtual void OnBeforeRemovedFromContainer() { }

        public virtual void OnAddedToScene() { }

        public virtual void OnRemovedFromScene() { }

        private string m_definitionSubtype;

        public virtual void Init(MyComponentDefinitionBase definition) => m_definitionSubtype = definition?.Id.SubtypeName;

        public virtual bool IsSerialized() => false;

        /// <summary>A new builder of the component's main MyComponentBuilder type, with the subtype of the definition it was made from.</summary>
        public virtual MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            foreach (MyComponentBuilderAttribute attribute in GetType().GetCustomAttributes<MyComponentBuilderAttribute>(true))
            {
                if (attribute.IsMain && MyObjectBuilderSerializer.CreateNewObject(attribute.ObjectBuilderType) is MyObjectBuilder_ComponentBase builder)
                {
                    builder.SubtypeName = m_definitionSubtype;
                    return builder;
                }
            }
            return null;
        }

        public virtual void Deserialize(MyObjectBuilder_ComponentBase builder) { }
    }
}
