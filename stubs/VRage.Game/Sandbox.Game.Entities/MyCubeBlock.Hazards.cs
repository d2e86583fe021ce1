// Engine stand-in: a block's place in its grid, as its mod interface gives it.
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock : IMyCubeBlock
    {
        IMySlimBlock IMyCubeBlock.SlimBlock => SlimBlock;
    }
}
