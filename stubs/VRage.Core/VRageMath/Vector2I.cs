// Working replacement: a two-dimensional integer vector.
namespace VRageMath
{
    public partial struct Vector2I
    {
        public int X;
        public int Y;

        public Vector2I(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
