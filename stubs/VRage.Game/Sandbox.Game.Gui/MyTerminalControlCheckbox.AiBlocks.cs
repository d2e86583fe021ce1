// Engine stand-in: a check box with its on and off texts and layout (see MyTerminalControlCheckbox).
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlCheckbox<T>
    {
        public MyTerminalControlCheckbox(string id, MyStringId title, MyStringId tooltip, MyStringId? on, MyStringId? off, bool isAutoscaleEnabled = false,
            bool isAutoEllipsisEnabled = false, bool isAutoScaleEnabledForLabels = false, float maxWidth = 1f)
            : this(id, title, tooltip) { }
    }
}
