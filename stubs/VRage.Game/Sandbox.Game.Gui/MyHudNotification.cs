// Engine stand-in: a HUD notification: its text id and font (nothing is shown offline).
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyHudNotification
    {
        public MyHudNotification(MyStringId text = default, int disappearTimeMs = 2500, string font = "White", MyGuiDrawAlignEnum textAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER, int priority = 0, MyNotificationLevel level = MyNotificationLevel.Normal)
        {
            Text = text;
            Font = font;
        }

        public MyStringId Text { get; }

        public string Font { get; }

        public void SetTextFormatArguments(params object[] arguments) { }
    }

    public enum MyNotificationLevel
    {
        Normal,
        Important,
        Control
    }
}
