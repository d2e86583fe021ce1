// Engine stand-in: a toolbar's slots as a block runs them: activating a slot runs its item.
using System;
using VRage.Utils;

namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyToolbar
    {
        public struct IndexArgs
        {
            public int ItemIndex;
        }

        /// <summary>Raised when a player edits a slot (offline nobody does).</summary>
        public event Action<MyToolbar, IndexArgs, bool> ItemChanged;

        public MyToolbarItem[] Items => m_items;

        public int ItemCount => m_items.Length;

        public void UpdateItem(int index) { }

        public bool ActivateItemAtIndex(int index) => m_items[index]?.Activate() ?? false;

        public void SetToolbarYesNoDescription(MyStringId blockName, string yesDescription, string noDescription) { }
    }
}
