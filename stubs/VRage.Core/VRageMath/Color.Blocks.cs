// Working replacement: a colour from its four components as a vector (0..1 each).
namespace VRageMath
{
    public partial struct Color
    {
        public static implicit operator Color(Vector4 vector) => new Color(vector);
    }
}
