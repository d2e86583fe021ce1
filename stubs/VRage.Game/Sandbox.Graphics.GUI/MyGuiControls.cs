// Engine stand-in: the controls of a screen, in the order they were added.
using System.Collections.Generic;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControls : List<MyGuiControlBase>
    {
    }
}
