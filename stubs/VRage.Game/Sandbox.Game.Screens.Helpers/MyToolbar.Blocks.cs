// Engine stand-in: a block runs the item of a toolbar slot.
using VRage.Game.ModAPI;

namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyToolbar
    {
        public bool ActivateItemFromBlock(int index, IMyCubeBlock block) => ActivateItemAtIndex(index);
    }
}
