// Engine stand-in: the claim events of the NPC grid claim system.
using System;
using VRage.Game.ModAPI;

namespace Sandbox.ModAPI
{
    public partial interface IMyNPCGridClaimSessionComponent
    {
        event Action<long> ClaimTimerStarted;

        event Action<IMyCubeGrid> GridUnregistered;
    }
}
