// Engine stand-in: the mod interface of a block of a grid.

namespace VRage.Game.ModAPI
{
    public interface IMySlimBlock
    {
        IMyComponentStack ComponentStack { get; }

        IMyCubeBlock FatBlock { get; }

        IMyCubeGrid CubeGrid { get; }

        bool IsMovedBySplit { get; }
    }
}
