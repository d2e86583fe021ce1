// Engine stand-in: a block as scripts see it: whether it works and who owns it.
namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyCubeBlock
    {
        bool IsWorking { get; }

        long OwnerId { get; }
    }
}
