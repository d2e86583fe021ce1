// Engine stand-in: the looks of a GUI button.
namespace VRage.Game
{
    public enum MyGuiControlButtonStyleEnum
    {
        Default,
        Close,
        Rectangular,
        RectangularBorderLess,
        Square,
        ControlSetting
    }
}
