// Engine stand-in: the mod interface of the session component that tracks how long NPC grids stay unclaimed.
namespace Sandbox.ModAPI
{
    public partial interface IMyNPCGridClaimSessionComponent
    {
        void RequestSetFramesElapsed(long gridEntityId, int? elapsed);
    }
}
