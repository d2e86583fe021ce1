// Engine stand-in: the mod interface of the session component that tracks how long NPC grids stay unclaimed.
using System;
using VRage.Game.ModAPI;
namespace Sandbox.ModAPI
{
    public partial interface IMyNPCGridClaimSessionComponent
    {
        void RequestSetFramesElapsed(long gridEntityId, int? elapsed);

        void RequestRegisterGrid(long gridId);

        // The claim events of the NPC grid claim system.
        event Action<long> ClaimTimerStarted;

        event Action<IMyCubeGrid> GridUnregistered;
    }
}
