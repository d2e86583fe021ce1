// Engine stand-in: a planet's storage provider, which holds the planet's shape.
namespace Sandbox.Engine.Voxels
{
    public partial class MyPlanetStorageProvider
    {
        public MyPlanetShapeProvider Shape { get; set; } = new MyPlanetShapeProvider();
    }

    public partial class MyPlanetShapeProvider
    {
        public float Radius { get; set; }

        public float MinHillHeight { get; set; }

        public float MaxHillHeight { get; set; }
    }
}
