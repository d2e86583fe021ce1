// Working replacement: the vector sums and differences that screen layouts compute with.
namespace VRageMath
{
    public partial struct Vector2
    {
        public static readonly Vector2 Zero = new Vector2(0f, 0f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
    }
}
