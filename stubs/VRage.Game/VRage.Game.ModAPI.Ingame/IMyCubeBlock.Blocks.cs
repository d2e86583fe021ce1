// Engine stand-in: a block as scripts see it (an entity): whether it works, who owns it and where it is.
namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyCubeBlock : IMyEntity
    {
        bool IsWorking { get; }

        long OwnerId { get; }

        VRageMath.MatrixD WorldMatrix { get; }
    }
}
