// Engine stand-in: a planet (a voxel body with its generator definition and shape).
using Sandbox.Definitions;
using Sandbox.Engine.Voxels;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyPlanet : MyVoxelBase
    {
        public MyPlanetGeneratorDefinition Generator { get; set; }

        public MyPlanetStorageProvider Provider { get; set; } = new MyPlanetStorageProvider();

        public float MinimumRadius { get; set; }

        public float AirDensity { get; set; }

        public float GetAirDensity(Vector3D worldPosition) => AirDensity;

        public Vector3D GetClosestSurfacePointGlobal(Vector3D globalPos) => PositionComp.GetPosition() + Vector3D.Normalize(globalPos - PositionComp.GetPosition()) * Provider.Shape.Radius;

        // How high a point lies above a planet's surface (a sphere of the planet's radius).
        public float GetHeightFromSurface(Vector3D position) => (float)((position - PositionComp.GetPosition()).Length() - Provider.Shape.Radius);

        // A planet's outer radius and the voxel material at a point (none is known here).
        public float MaximumRadius => Provider.Shape.Radius;

        public MyVoxelMaterialDefinition GetMaterialAt(ref Vector3D worldPosition) => null;
    }
}
