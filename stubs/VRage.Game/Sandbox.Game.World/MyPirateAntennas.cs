// Engine stand-in: the pirates; they are the world's NPC identity.
using System.Linq;

namespace Sandbox.Game.World
{
    public partial class MyPirateAntennas
    {
        public static long GetPiratesId() => MySession.Static.Players.GetNPCIdentities().FirstOrDefault();
    }
}
