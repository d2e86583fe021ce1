// Engine stand-in: the conveyor end of a block (its conveyor lines are not modelled).
using Sandbox.Game.Entities;

namespace Sandbox.Game.GameSystems.Conveyors
{
    public partial class MyMultilineConveyorEndpoint : IMyConveyorEndpoint
    {
        public MyMultilineConveyorEndpoint(MyCubeBlock block)
        {
            CubeBlock = block;
        }

        public MyCubeBlock CubeBlock { get; }
    }
}
