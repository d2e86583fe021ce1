// Engine stand-in: the names of the HUD's fonts.
namespace VRage.Game
{
    public static partial class MyFontEnum
    {
        public const string Red = "Red";
    }
}
