// Engine stand-in: the ids of the GUI controls the new game screens read.
using VRage.Utils;

namespace VRage.Input
{
    public static partial class MyControlsGUI
    {
        public static readonly MyStringId BUTTON_X = MyStringId.GetOrCompute("BUTTON_X");
        public static readonly MyStringId BUTTON_Y = MyStringId.GetOrCompute("BUTTON_Y");
        public static readonly MyStringId LEFT_BUTTON = MyStringId.GetOrCompute("LEFT_BUTTON");
        public static readonly MyStringId RIGHT_BUTTON = MyStringId.GetOrCompute("RIGHT_BUTTON");
        public static readonly MyStringId SCROLL_DOWN = MyStringId.GetOrCompute("SCROLL_DOWN");
        public static readonly MyStringId SCROLL_UP = MyStringId.GetOrCompute("SCROLL_UP");
        public static readonly MyStringId SWITCH_GUI_LEFT = MyStringId.GetOrCompute("SWITCH_GUI_LEFT");
        public static readonly MyStringId SWITCH_GUI_RIGHT = MyStringId.GetOrCompute("SWITCH_GUI_RIGHT");
        public static readonly MyStringId VIEW = MyStringId.GetOrCompute("VIEW");
    }
}
