// Engine stand-in: the top of an entity's chain of parents (a block's grid).
using System;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public MyEntity GetTopMostParent(Type type = null)
        {
            MyEntity entity = this;
            while (entity.Parent != null && (type == null || !type.IsInstanceOfType(entity)))
                entity = entity.Parent;
            return entity;
        }
    }
}
