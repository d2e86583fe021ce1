// Working replacement: the opposite of a two-dimensional vector.
namespace VRageMath
{
    public partial struct Vector2
    {
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.X, -a.Y);
    }
}
