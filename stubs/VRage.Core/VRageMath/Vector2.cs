// Working replacement: a two-dimensional vector.
namespace VRageMath
{
    public partial struct Vector2
    {
        public float X;
        public float Y;

        public static readonly Vector2 One = new Vector2(1f, 1f);

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 operator *(Vector2 value, float scale) => new Vector2(value.X * scale, value.Y * scale);
    }
}
