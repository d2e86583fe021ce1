// Engine stand-in: the in-game script interface of a farm plot.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyFarmPlotLogic
    {
    }
}
