// Engine stand-in: the screen that edits a toolbar; offline it is never open.
using Sandbox.Graphics.GUI;

namespace Sandbox.Game.Gui
{
    public abstract partial class MyGuiScreenToolbarConfigBase : MyGuiScreenBase
    {
        public static MyGuiScreenToolbarConfigBase Static { get; set; }
    }
}
