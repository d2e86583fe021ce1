// Engine stand-in: an entity's place in the entity tree, the cube block it belongs to, and the update it asked for before the next frame.
using System;
using Sandbox.Game.Entities;
using VRage.Game.Components;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public event Action<MyEntity> OnUpdateOnceBeforeNextFrame;

        public MyHierarchyComponentBase Hierarchy
        {
            get
            {
                if (!Components.TryGet(out MyHierarchyComponentBase hierarchy))
                    Components.Add(hierarchy = new MyHierarchyComponentBase());
                return hierarchy;
            }
        }

        /// <summary>The entity itself or its nearest parent that is a cube block.</summary>
        public static MyEntity GetCubeBlockParent(MyEntity entity)
        {
            while (entity != null && !(entity is MyCubeBlock))
                entity = entity.Parent;
            return entity;
        }
    }
}
