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
        /// <summary>The messages shown, each with its channel, the identity it is shown to and its author.</summary>
        public readonly List<(string Text, ChatChannel Channel, long TargetId, string Author)> Messages = new List<(string, ChatChannel, long, string)>();

        public void ShowMessageColoredSP(string text, ChatChannel channel, long targetId = 0, ChatMessageCustomData? customData = null) =>
            Messages.Add((text, channel, targetId, customData?.AuthorName));
    }

    public partial struct ChatMessageCustomData
    {
        public string AuthorName;

        public ChatMessageCustomData(string authorName) => AuthorName = authorName;
    }
}
