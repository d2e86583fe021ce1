// Engine stand-in: the handler told which combo box changed its selection.
using System;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlCombobox
    {
        public Action<MyGuiControlCombobox> SelectedItemChanged;
    }
}
