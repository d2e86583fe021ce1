// Engine stand-in: the mod interface of a block: its place in the grid and whether it functions.
namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeBlock
    {
        IMySlimBlock SlimBlock { get; }

        bool IsFunctional { get; }
    }

    public partial interface IMySlimBlock
    {
        IMyComponentStack ComponentStack { get; }
    }

    public partial interface IMyComponentStack
    {
        bool IsBuilt { get; }
    }
}
