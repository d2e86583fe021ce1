// Engine stand-in: an entity's inventory (an inventory component) and its close event.
using System;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public event Action<MyEntity> OnClose;

        public virtual int InventoryCount => Components.Has<MyInventoryBase>() ? 1 : 0;

        public MyInventoryBase GetInventoryBase(int index = 0) => Components.Get<MyInventoryBase>();
    }
}

namespace Sandbox.Game
{
    public static partial class MyEntityExtensions
    {
        public static MyInventory GetInventory(this VRage.Game.Entity.MyEntity entity, int index = 0) => entity.GetInventoryBase(index) as MyInventory;
    }
}
