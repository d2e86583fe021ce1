// Engine stand-in: the mod interface of a farm plot.
namespace Sandbox.ModAPI
{
    public partial interface IMyFarmPlotLogic : Ingame.IMyFarmPlotLogic
    {
    }
}
