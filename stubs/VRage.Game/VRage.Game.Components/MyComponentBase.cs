// Engine stand-in: the base of every component (entity and session components): its container and its saved state.
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace VRage.Game.Components
{
    public abstract partial class MyComponentBase
    {
        protected MyComponentBase() => VRage.Sync.SyncBase.CreateFields(this);

        public MyComponentContainer ContainerBase { get; private set; }

        public virtual string ComponentTypeDebugString => GetType().Name;

        public virtual void SetContainer(MyComponentContainer container)
        {
            if (container == null && ContainerBase != null)
                OnBeforeRemovedFromContainer();
            ContainerBase = container;
            if (container != null)
                OnAddedToContainer();
        }

        public virtual void OnAddedToContainer() { }

        public virtual void OnBeforeRemovedFromContainer() { }

        public virtual void OnAddedToScene() { }

        public virtual void OnRemovedFromScene() { }

        public virtual void Init(MyComponentDefinitionBase definition) { }

        public virtual bool IsSerialized() => false;

        public virtual MyObjectBuilder_ComponentBase Serialize(bool copy = false) => null;

        public virtual void Deserialize(MyObjectBuilder_ComponentBase builder) { }
    }
}
