// Working replacement: the vector arithmetic that screen layouts compute with.
namespace VRageMath
{
    public partial struct Vector2
    {
        public static readonly Vector2 Zero = new Vector2(0f, 0f);

        public Vector2(float value) : this(value, value) { }

        public static Vector2 operator +(Vector2 a, float b) => new Vector2(a.X + b, a.Y + b);

        public static Vector2 operator /(Vector2 a, float b) => new Vector2(a.X / b, a.Y / b);

        public static Vector2 operator /(Vector2 a, Vector2 b) => new Vector2(a.X / b.X, a.Y / b.Y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
    }
}
