// Working replacement: the colours screens fade with.
namespace VRageMath
{
    public partial struct Color
    {
        public static readonly Color Transparent = new Color(0, 0, 0, 0);

        public static implicit operator Vector4(Color color) => color.ToVector4();

        public Color(Vector4 vector) : this((int)(vector.X * 255f + 0.5f), (int)(vector.Y * 255f + 0.5f), (int)(vector.Z * 255f + 0.5f), (int)(vector.W * 255f + 0.5f)) { }
    }
}
