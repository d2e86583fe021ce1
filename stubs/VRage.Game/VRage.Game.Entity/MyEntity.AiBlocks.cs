// Engine stand-in: an entity's hooks before it is deleted and when its updates stop, and its scene and close events (see MyEntity).
using System;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public event Action<MyEntity> AddedToScene, OnMarkForClose;

        protected virtual void BeforeDelete() { }

        public virtual void DisableUpdates() { }
    }
}
