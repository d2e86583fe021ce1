// Engine stand-in: who sent a chat message, and its colour.
using VRageMath;

namespace Sandbox.Game.Gui
{
    public partial struct ChatMessageCustomData
    {
        public ulong SenderId;

        public Color TextColor;
    }
}
