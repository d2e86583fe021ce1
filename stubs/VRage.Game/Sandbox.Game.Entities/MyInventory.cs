// Engine stand-in: an inventory: a list of items; adding one raises InventoryContentChanged; its items save with its owner.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Definitions;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.ObjectBuilders.Private;
using VRageMath;

namespace Sandbox.Game
{
    [MyComponentBuilder(typeof(MyObjectBuilder_Inventory))]
    [MyComponentType(typeof(MyInventoryBase))]
    public partial class MyInventory : MyInventoryBase, IMyInventory
    {
        private readonly List<MyPhysicalInventoryItem> m_items = new List<MyPhysicalInventoryItem>();

        private uint m_nextItemId;

        public MyEntity Owner => Entity;

        public List<MyPhysicalInventoryItem> GetItems() => m_items;

        public override bool AddItems(MyFixedPoint amount, MyObjectBuilder_Base objectBuilder)
        {
            if (!(objectBuilder is MyObjectBuilder_PhysicalObject content))
                return false;
            var item = new MyPhysicalInventoryItem { Amount = amount, Content = content, ItemId = m_nextItemId++ };
            m_items.Add(item);
            RaiseContentChanged(item, amount);
            return true;
        }

        // Fills an inventory with the items of a container type.
        public void GenerateContent(MyContainerTypeDefinition containerDefinition)
        {
            foreach (MyObjectBuilder_ContainerTypeDefinition.ContainerTypeItem item in containerDefinition.Items)
                AddItems((MyFixedPoint)item.Amount, MyObjectBuilderSerializerKeen.CreateNewObject((MyDefinitionId)item.Id));
        }

        // An inventory's volume (set by a world or a test, each change raised) and its fill.
        private float m_currentVolume;

        public MyFixedPoint MaxVolume { get; set; } = 1;

        public float CurrentVolume
        {
            get => m_currentVolume;
            set
            {
                float old = m_currentVolume;
                m_currentVolume = value;
                OnVolumeChanged?.Invoke(this, old, value);
            }
        }

        public float VolumeFillFactor => (float)MaxVolume > 0f ? CurrentVolume / (float)MaxVolume : 0f;

        public event Action<IMyInventory, float, float> OnVolumeChanged;

        IMyEntity IMyInventory.Owner => Owner;

        // Items found, counted and removed by id or type; a full inventory takes nothing. A block's container definition may give it an inventory.
        public MyPhysicalInventoryItem? GetItemByID(uint id) => m_items.Where(item => item.ItemId == id).Cast<MyPhysicalInventoryItem?>().FirstOrDefault();

        public MyFixedPoint GetItemAmount(MyDefinitionId contentId) => m_items.Where(item => item.Content.GetId() == contentId).Aggregate((MyFixedPoint)0, (sum, item) => sum + item.Amount);

        public bool CanAddItemAmount(IMyInventoryItem item, MyFixedPoint amount) => VolumeFillFactor < 1f;

        void IMyInventory.AddItems(MyFixedPoint amount, VRage.ObjectBuilders.MyObjectBuilder_PhysicalObject objectBuilder) => AddItems(amount, objectBuilder);

        public void RemoveItems(uint itemId, MyFixedPoint amount)
        {
            int index = m_items.FindIndex(item => item.ItemId == itemId);
            if (index < 0)
                return;
            MyPhysicalInventoryItem item = m_items[index];
            item.Amount -= MyFixedPoint.Min(amount, item.Amount);
            if (item.Amount == 0)
                m_items.RemoveAt(index);
            else
                m_items[index] = item;
            RaiseContentChanged(item, -amount);
        }

        public void RemoveItemsOfType(MyFixedPoint amount, MyDefinitionId contentId)
        {
            foreach (MyPhysicalInventoryItem item in m_items.Where(item => item.Content.GetId() == contentId).ToList())
            {
                if (amount <= 0)
                    return;
                MyFixedPoint taken = MyFixedPoint.Min(amount, item.Amount);
                RemoveItems(item.ItemId, taken);
                amount -= taken;
            }
        }

        // An inventory's limits and flags, and emptying it.
        public MyInventory()
        {
        }

        public MyInventory(MyFixedPoint maxVolume, MyFixedPoint maxMass, Vector3 size, MyInventoryFlags flags)
        {
            MaxVolume = maxVolume;
            MaxMass = maxMass;
            m_flags = flags;
        }

        private MyInventoryFlags m_flags;

        public MyFixedPoint MaxMass { get; set; }

        public bool CanPutItems { get; set; } = true;

        public bool RemoveEntityOnEmpty { get; set; }

        public int ItemCount => m_items.Count;

        public bool Empty() => m_items.Count == 0;

        public MyInventoryFlags GetFlags() => m_flags;

        public void SetFlags(MyInventoryFlags flags) => m_flags = flags;

        public void Add(MyPhysicalInventoryItem item, MyFixedPoint amount) => AddItems(amount, item.Content);

        public void Clear(bool sync = true) => m_items.Clear();

        // An inventory saves its items (content, amount, item id) with its owner and loads them back.
        public override bool IsSerialized() => true;

        public override VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = (MyObjectBuilder_Inventory)base.Serialize(copy);
            builder.nextItemId = m_nextItemId;
            foreach (MyPhysicalInventoryItem item in m_items)
                builder.Items.Add(new MyObjectBuilder_InventoryItem { Amount = item.Amount, PhysicalContent = item.Content, ItemId = item.ItemId });
            return builder;
        }

        public override void Deserialize(VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase builder)
        {
            var inventory = (MyObjectBuilder_Inventory)builder;
            m_items.Clear();
            foreach (MyObjectBuilder_InventoryItem item in inventory.Items)
                m_items.Add(new MyPhysicalInventoryItem { Amount = item.Amount, Content = item.PhysicalContent, ItemId = item.ItemId });
            m_nextItemId = inventory.nextItemId;
        }
    }
}
