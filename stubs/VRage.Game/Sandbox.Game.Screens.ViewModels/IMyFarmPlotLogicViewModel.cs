// Engine stand-in: what the plant management view model asks of a farm plot.
using VRage.Game;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial interface IMyFarmPlotLogicViewModel
    {
        void RequestHarvest(bool removeDeadPlant);

        void RequestPlantSeed(MyDefinitionId seedItemDefinitionId);
    }
}
