// Engine stand-in: a terminal property control.
namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlBlockProperty
    {
    }
}
