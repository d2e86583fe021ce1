// Working replacement: the four-component vectors (colors) that screens set.
namespace VRageMath
{
    public partial struct Vector4
    {
        public static readonly Vector4 Zero = new Vector4(0f, 0f, 0f, 0f);
        public static readonly Vector4 One = new Vector4(1f, 1f, 1f, 1f);

        public Vector4(float value) : this(value, value, value, value) { }
    }
}
