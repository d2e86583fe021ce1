// Engine stand-in: the text of the selected item.
using System.Linq;
using System.Text;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlCombobox
    {
        public StringBuilder GetSelectedValue() => m_selectedKey.HasValue ? new StringBuilder(m_items.First(item => item.Key == m_selectedKey).Value) : null;
    }
}
