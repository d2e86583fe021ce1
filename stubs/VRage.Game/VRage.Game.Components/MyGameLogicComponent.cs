// Engine stand-in: an entity component that gets the update calls its NeedsUpdate flags ask for (the host makes them).
using VRage.ModAPI;

namespace VRage.Game.Components
{
    public abstract partial class MyGameLogicComponent : MyEntityComponentBase
    {
        public MyEntityUpdateEnum NeedsUpdate { get; set; }

        public virtual void Init(MyObjectBuilder_EntityBase objectBuilder) { }

        public virtual MyObjectBuilder_EntityBase GetObjectBuilder(bool copy = false) => null;

        public virtual void UpdateOnceBeforeFrame() { }
        public virtual void UpdateBeforeSimulation() { }
        public virtual void UpdateBeforeSimulation10() { }
        public virtual void UpdateBeforeSimulation100() { }
        public virtual void UpdateAfterSimulation() { }
        public virtual void UpdateAfterSimulation10() { }
        public virtual void UpdateAfterSimulation100() { }
        public virtual void Close() { }
    }
}
