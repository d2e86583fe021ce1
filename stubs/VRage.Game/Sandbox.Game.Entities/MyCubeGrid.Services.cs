// Engine stand-in: removing a block's deformation, and leaving the grid's seats (no one sits in them offline).
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public void ResetBlockSkeleton(MySlimBlock block, bool updateSync = false) => block.HasDeformation = false;

        public void DismountAllCockpits() { }
    }
}
