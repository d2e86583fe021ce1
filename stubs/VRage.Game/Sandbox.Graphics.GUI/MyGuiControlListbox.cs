// Engine stand-in: a GUI list box and its items.
using System.Collections.Generic;
using System.Text;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlListbox
    {
        public List<Item> Items { get; } = new List<Item>();

        public void Add(Item item) => Items.Add(item);

        public void ScrollToolbarToTop() { }

        public partial class Item
        {
            public Item(StringBuilder text = null, string toolTip = null, string icon = null, object userData = null)
            {
                Text = text ?? new StringBuilder();
                UserData = userData;
            }

            public StringBuilder Text { get; }

            public object UserData { get; }

            public bool Visible { get; set; } = true;

            public Vector4? ColorMask { get; set; }

            public MyToolTips ToolTip { get; set; }
        }
    }
}
