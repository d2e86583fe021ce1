// Working replacement: black.
namespace VRageMath
{
    public partial struct Color
    {
        public static Color Black => new Color(0, 0, 0);
    }
}
