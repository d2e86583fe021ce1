// Engine stand-in: a toolbar item's name as it stands for a block (see MyToolbarItem).
using System.Text;
using VRage.Game.Entity;

namespace Sandbox.Game.Screens.Helpers
{
    public abstract partial class MyToolbarItem
    {
        public StringBuilder DisplayName { get; } = new StringBuilder();

        public virtual void Update(MyEntity owner, long playerID = 0) { }
    }
}
