// Engine stand-in: a block's component stack, its grid, and whether a grid split is moving it.
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock : IMySlimBlock
    {
        public MyComponentStack ComponentStack { get; } = new MyComponentStack();

        IMyCubeBlock IMySlimBlock.FatBlock => FatBlock;

        IMyCubeGrid IMySlimBlock.CubeGrid => CubeGrid;

        public bool IsMovedBySplit { get; set; }
    }
}
