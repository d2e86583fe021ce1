// Engine stand-in: what a toolbar item does when its slot is activated, and how it is saved.
using VRage.Game;

namespace Sandbox.Game.Screens.Helpers
{
    public abstract partial class MyToolbarItem
    {
        public virtual bool Activate() => false;

        public virtual MyObjectBuilder_ToolbarItem GetObjectBuilder() => null;
    }
}
