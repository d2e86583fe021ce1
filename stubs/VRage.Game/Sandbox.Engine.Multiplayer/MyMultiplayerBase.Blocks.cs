// Engine stand-in: sends a chat message (offline there is no multiplayer session, so none is sent).
using Sandbox.Game.Gui;
using VRage.GameServices;

namespace Sandbox.Engine.Multiplayer
{
    public abstract partial class MyMultiplayerBase
    {
        public void SendChatMessage(string text, ChatChannel channel, long targetId = 0, ChatMessageCustomData? customData = null) { }
    }
}
