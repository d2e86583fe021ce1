// Engine stand-in: a drop-down list of items with keys; ItemSelected is raised when the selection changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlCombobox : MyGuiControlBase
    {
        private readonly List<(long Key, string Value)> m_items = new List<(long, string)>();
        private long? m_selectedKey;

        public MyGuiControlCombobox(Vector2? position = null, Vector2? size = null, Vector4? backgroundColor = null, Vector2? textOffset = null, int openAreaItemsCount = 10,
            Vector2? iconSize = null, bool useScrollBarOffset = false, string toolTip = null, MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
            Vector4? textColor = null, float textScale = 1f)
        {
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            OriginAlign = originAlign;
        }

        public event Action ItemSelected;

        public void AddItem(long key, MyStringId value) => m_items.Add((key, value.String));

        public void AddItem(long key, string value) => m_items.Add((key, value));

        public void SelectItemByIndex(int index)
        {
            m_selectedKey = m_items[index].Key;
            ItemSelected?.Invoke();
            SelectedItemChanged?.Invoke(this);
        }

        public void TriggerItemSelected() => ItemSelected?.Invoke();

        public long GetSelectedKey() => m_selectedKey ?? -1;

        // The handler told which combo box changed its selection.
        public Action<MyGuiControlCombobox> SelectedItemChanged;

        // The text of the selected item.
        public StringBuilder GetSelectedValue() => m_selectedKey.HasValue ? new StringBuilder(m_items.First(item => item.Key == m_selectedKey).Value) : null;
    }
}
