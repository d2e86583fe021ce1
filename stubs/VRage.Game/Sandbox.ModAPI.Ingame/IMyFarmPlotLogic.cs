// Engine stand-in: the in-game script interface of a farm plot: whether a plant is in it, and whether it can be harvested.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyFarmPlotLogic
    {
        bool IsHarvestable { get; }

        bool IsPlantPlanted { get; }
    }
}
