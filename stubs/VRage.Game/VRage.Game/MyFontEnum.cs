// Engine stand-in: the names of the HUD's and the GUI's fonts.
namespace VRage.Game
{
    public static class MyFontEnum
    {
        public const string Red = "Red";

        public const string Blue = "Blue";
    }
}
