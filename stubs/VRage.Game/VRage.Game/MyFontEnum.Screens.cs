// Engine stand-in: the font of the GUI's texts.
namespace VRage.Game
{
    public static partial class MyFontEnum
    {
        public const string Blue = "Blue";
    }
}
