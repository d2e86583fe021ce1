// Engine stand-in: a block's place in its grid; a block with logic of its own holds it as FatBlock.
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using VRageMath;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock
    {
        public MyCubeGrid CubeGrid { get; internal set; }

        public MyCubeBlock FatBlock { get; internal set; }

        public MyCubeBlockDefinition BlockDefinition => FatBlock?.BlockDefinition;

        public Vector3I Position;

        public Vector3I Min;

        public Vector3I Max;
    }
}
