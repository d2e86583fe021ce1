// Engine stand-in: a toolbar of items (actions), in slots.
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyToolbar
    {
        private readonly MyToolbarItem[] m_items;

        public MyToolbar(MyToolbarType type, int slotCount = 9, int pageCount = 9)
        {
            ToolbarType = type;
            m_items = new MyToolbarItem[slotCount * pageCount];
        }

        public MyToolbarType ToolbarType { get; }
        public bool DrawNumbers { get; set; }
        public MyEntity Owner { get; private set; }

        /// <summary>Makes the item of each saved slot by its builder type.</summary>
        public void Init(MyObjectBuilder_Toolbar builder, MyEntity owner, bool checkPlayer = false)
        {
            Owner = owner;
            foreach (MyObjectBuilder_Toolbar.Slot slot in builder?.Slots ?? new System.Collections.Generic.List<MyObjectBuilder_Toolbar.Slot>())
            {
                if (slot.Index >= 0 && slot.Index < m_items.Length)
                    m_items[slot.Index] = MyToolbarItemFactory.CreateToolbarItem(slot.Data);
            }
        }

        public void SetItemAtIndex(int index, MyToolbarItem item) => m_items[index] = item;
        public MyToolbarItem GetItemAtIndex(int index) => m_items[index];
        public void ActivateAllItemsAtSlot(int slot, bool checkIfWantsToBeActivated = false, bool playActivationSound = false, bool userActivated = false, bool forceActivate = false) =>
            m_items[slot]?.Activate();
        public MyObjectBuilder_Toolbar GetObjectBuilder()
        {
            var builder = new MyObjectBuilder_Toolbar();
            for (int i = 0; i < m_items.Length; i++)
            {
                if (m_items[i]?.GetObjectBuilder() is MyObjectBuilder_ToolbarItem data)
                    builder.Slots.Add(new MyObjectBuilder_Toolbar.Slot { Index = i, Data = data });
            }
            return builder;
        }

        // A block runs the item of a toolbar slot.
        public bool ActivateItemFromBlock(int index, IMyCubeBlock block) => ActivateItemAtIndex(index);
    }
}
