// Engine stand-in: which triangles a line intersection query tests.
namespace VRage.Game
{
    public enum IntersectionFlags
    {
        DIRECT_TRIANGLES = 1,
        FLIPPED_TRIANGLES = 2,
        ALL_TRIANGLES = 3
    }
}
