// Working replacement: a rectangle of floats, by its top left corner and its size.
namespace VRageMath
{
    public partial struct RectangleF
    {
        public Vector2 Position;
        public Vector2 Size;

        public RectangleF(Vector2 position, Vector2 size)
        {
            Position = position;
            Size = size;
        }

        public bool Contains(Vector2 point) => point.X >= Position.X && point.Y >= Position.Y && point.X <= Position.X + Size.X && point.Y <= Position.Y + Size.Y;
    }
}
