// Engine stand-in: the HUD: its notifications and chat keep what is shown.
using System.Collections.Generic;
using VRage.GameServices;

namespace Sandbox.Game.Gui
{
    public static partial class MyHud
    {
        public static MyHudNotifications Notifications { get; } = new MyHudNotifications();

        public static MyHudChat Chat { get; } = new MyHudChat();
    }

    public partial class MyHudNotifications
    {
        public readonly List<MyHudNotification> Shown = new List<MyHudNotification>();

        public void Add(MyHudNotification notification) => Shown.Add(notification);
    }

    public partial class MyHudChat
    {
        public void ShowMessageColoredSP(string text, ChatChannel channel, long targetId = 0, ChatMessageCustomData? customData = null) { }
    }

    public partial struct ChatMessageCustomData
    {
        public string AuthorName;

        public ChatMessageCustomData(string authorName) => AuthorName = authorName;
    }
}
