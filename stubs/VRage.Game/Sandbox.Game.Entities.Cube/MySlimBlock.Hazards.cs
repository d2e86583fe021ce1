// Engine stand-in: a block's component stack, as its mod interface gives it, and whether it is fully built.
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock
    {
        IMyComponentStack IMySlimBlock.ComponentStack => ComponentStack;
    }
}

namespace Sandbox.Game.Entities
{
    public partial class MyComponentStack
    {
        public bool IsBuilt { get; set; } = true;
    }
}
