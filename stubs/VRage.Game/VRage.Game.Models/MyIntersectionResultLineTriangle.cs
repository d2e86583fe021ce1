// Engine stand-in: a line and triangle intersection.
namespace VRage.Game.Models
{
    public partial struct MyIntersectionResultLineTriangle
    {
        public float Distance;
    }
}
