// Engine stand-in: the session's NPC grid claim system: the session component that implements it.
using Sandbox.ModAPI;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public IMyNPCGridClaimSessionComponent NPCGridClaimSystem => GetComponentByInterfaceType<IMyNPCGridClaimSessionComponent>();
    }
}
