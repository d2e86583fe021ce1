// Engine stand-in: a line and triangle intersection, and the flags of such a query.
namespace VRage.Game.Models
{
    public partial struct MyIntersectionResultLineTriangle
    {
        public float Distance;
    }

    public enum IntersectionFlags
    {
        DIRECT_TRIANGLES = 1,
        FLIPPED_TRIANGLES = 2,
        ALL_TRIANGLES = 3
    }
}
