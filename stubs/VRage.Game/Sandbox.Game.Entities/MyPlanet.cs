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
    }
}
