// Working replacement: the colours the encounter debug drawing uses.
namespace VRageMath
{
    public partial struct Color
    {
        public static Color Blue => new Color(0, 0, 255);
        public static Color Aqua => new Color(0, 255, 255);
        public static Color Firebrick => new Color(178, 34, 34);
        public static Color Gray => new Color(128, 128, 128);
    }
}
