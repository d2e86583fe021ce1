// Engine stand-in: a block as scripts see it: whether it works, who owns it and where it is.
namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyCubeBlock
    {
        bool IsWorking { get; }

        long OwnerId { get; }

        VRageMath.MatrixD WorldMatrix { get; }
    }
}
