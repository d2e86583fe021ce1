// Engine stand-in: a component of an entity.
using VRage.Game.Entity;
using VRage.ModAPI;

namespace VRage.Game.Components
{
    public abstract partial class MyEntityComponentBase : MyComponentBase
    {
        public MyEntityComponentContainer Container => ContainerBase as MyEntityComponentContainer;

        public MyEntity Entity => Container?.Entity;

        public virtual void OnBeforeRemovedFromScene() { }
    }
}
