// Engine stand-in: the chat; its channels' colours (offline all the same).
using VRage.GameServices;
using VRageMath;

namespace Sandbox.Game.GameSystems.Chat
{
    public partial class MyChatSystem
    {
        public static Color GetChannelColor(ChatChannel channel) => default;
    }
}
