// Engine stand-in: how high a point lies above a planet's surface (a sphere of the planet's radius) (see MyPlanet).
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyPlanet
    {
        public float GetHeightFromSurface(Vector3D position) => (float)((position - PositionComp.GetPosition()).Length() - Provider.Shape.Radius);
    }
}
