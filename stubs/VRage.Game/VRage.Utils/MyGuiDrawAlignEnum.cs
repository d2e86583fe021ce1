// Engine stand-in: how a text or image is aligned to its position.
namespace VRage.Utils
{
    public enum MyGuiDrawAlignEnum
    {
        HORISONTAL_LEFT_AND_VERTICAL_TOP,
        HORISONTAL_LEFT_AND_VERTICAL_CENTER,
        HORISONTAL_CENTER_AND_VERTICAL_TOP,
        HORISONTAL_CENTER_AND_VERTICAL_CENTER,
        HORISONTAL_CENTER_AND_VERTICAL_BOTTOM,
        HORISONTAL_RIGHT_AND_VERTICAL_TOP,
        HORISONTAL_RIGHT_AND_VERTICAL_CENTER
    }
}
