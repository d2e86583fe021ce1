// Engine stand-in: the icons of the toolbar actions of switches and signals.
namespace Sandbox.Game.Gui
{
    public static partial class MyTerminalActionIcons
    {
        public const string ON = "On";
        public const string SEND_SIGNAL = "SendSignal";
        public const string SET_CHANNEL = "SetChannel";
        public const string SET_CHANNEL_SEND_SIGNAL = "SetChannelSendSignal";
    }
}
