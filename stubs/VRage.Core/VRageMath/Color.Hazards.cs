// Working replacement: named colours.
namespace VRageMath
{
    public partial struct Color
    {
        public static Color Red => new Color(255, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Green => new Color(0, 128, 0);
        public static Color Yellow => new Color(255, 255, 0);
        public static Color FloralWhite => new Color(255, 250, 240);
        public static Color DarkSalmon => new Color(233, 150, 122);
        public static Color Wheat => new Color(245, 222, 179);
        public static Color Orange => new Color(255, 165, 0);
        public static Color Gold => new Color(255, 215, 0);
        public static Color DarkOrange => new Color(255, 140, 0);
    }
}
