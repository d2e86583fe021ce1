// Engine stand-in: a block as scripts see it.
namespace VRage.Game.ModAPI.Ingame
{
    public interface IMyCubeBlock : IMyEntity
    {
        bool IsWorking { get; }

        long OwnerId { get; }

        VRageMath.MatrixD WorldMatrix { get; }
    }
}
