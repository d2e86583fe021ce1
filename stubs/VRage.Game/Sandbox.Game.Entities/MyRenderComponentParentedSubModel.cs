// Engine stand-in: the render component of a sub model parented to its block (offline there is nothing to move).
using VRage.Game.Components;

namespace Sandbox.Game.Entities
{
    public partial class MyRenderComponentParentedSubModel : MyRenderComponentBase
    {
        public void UpdateParent() { }
    }
}
