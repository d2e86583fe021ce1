// Engine stand-in: an entry of a terminal combo box.
using VRage.Utils;

namespace VRage.ModAPI
{
    public partial struct MyTerminalControlComboBoxItem
    {
        public long Key;

        public MyStringId Value;
    }
}
