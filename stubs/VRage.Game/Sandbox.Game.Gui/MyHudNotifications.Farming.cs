// Engine stand-in: a standing notification is shown with its id as its text.
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyHudNotifications
    {
        public void Add(MyNotificationSingletons singleNotification) => Add(new MyHudNotification(MyStringId.GetOrCompute(singleNotification.ToString())));
    }
}
