// Engine stand-in: a planet's outer radius and the voxel material at a point (none is known here).
using Sandbox.Definitions;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyPlanet
    {
        public float MaximumRadius => Provider.Shape.Radius;

        public MyVoxelMaterialDefinition GetMaterialAt(ref Vector3D worldPosition) => null;
    }
}
