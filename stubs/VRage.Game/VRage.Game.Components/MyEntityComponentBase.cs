// Engine stand-in: a component of an entity.
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.ModAPI;

namespace VRage.Game.Components
{
    public abstract class MyEntityComponentBase : MyComponentBase, IMyEntityComponentBase
    {
        public MyEntityComponentContainer Container => ContainerBase as MyEntityComponentContainer;

        public MyEntity Entity => Container?.Entity;

        public bool RemoveExistingComponentOnNewInsert { get; set; }
    }
}
