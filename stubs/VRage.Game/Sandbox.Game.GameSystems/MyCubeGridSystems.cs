// Engine stand-in: the systems of a grid, its power distribution, and the event raised when its power state changes.
using System;
using System.Linq;
using Sandbox.Game.EntityComponents;

namespace Sandbox.Game.GameSystems
{
    public partial class MyCubeGridSystems
    {
        public MyAiBlockSystem AiBlockSystem { get; } = new MyAiBlockSystem();
        public MyGridGyroSystem GyroSystem { get; } = new MyGridGyroSystem();
        public MyGroupControlSystem ControlSystem { get; } = new MyGroupControlSystem();
        public MyGridLandingSystem LandingSystem { get; } = new MyGridLandingSystem();
        public MyGridWheelSystem WheelSystem { get; } = new MyGridWheelSystem();
        public MyGridLockingSystem GridLockingSystem { get; } = new MyGridLockingSystem();
        public MyGridConveyorSystem ConveyorSystem { get; } = new MyGridConveyorSystem();
        public MyGridGasSystem GasSystem { get; } = new MyGridGasSystem();
        public MyResourceDistributorComponent ResourceDistributor { get; } = new MyResourceDistributorComponent();

        public event Action<long, bool, string> GridPowerStateChanged;

        /// <summary>The grid's power came or went: each sink of its blocks works out its inputs again and hears of it, then the grid's listeners.</summary>
        internal void OnPoweredChanged(Sandbox.Game.Entities.MyCubeGrid grid, bool powered)
        {
            foreach (Sandbox.Game.Entities.MyCubeBlock block in grid.GetFatBlocks())
            {
                foreach (MyResourceSinkComponent sink in block.Components.GetComponents().OfType<MyResourceSinkComponent>().Append(block.ResourceSink).Where(s => s != null).Distinct().ToList())
                {
                    sink.Update();
                    sink.OnIsPoweredChanged();
                }
            }
            GridPowerStateChanged?.Invoke(grid.EntityId, powered, grid.DisplayName);
        }
    }
}
