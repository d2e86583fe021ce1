// Engine stand-in: an inventory's limits and flags, and emptying it.
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game
{
    public partial class MyInventory
    {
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
    }
}
