// Engine stand-in: an entity's hooks before it is deleted and when its updates stop, its scene and close events, its physics, and whether it is a build preview (see MyEntity).
using System;
using VRage.Game.Components;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public event Action<MyEntity> AddedToScene, RemovedFromScene, OnMarkForClose;

        public bool IsPreview { get; set; }

        public MyPhysicsComponentBase Physics { get; set; }

        protected virtual void BeforeDelete() { }

        public virtual void DisableUpdates() { }
    }
}
