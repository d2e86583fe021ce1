// Engine stand-in: which triangles a line intersection query tests.
namespace VRage.Game
{
    public enum IntersectionFlags
    {
        DIRECT_TRIANGLES = 1
    }
}
