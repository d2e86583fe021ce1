// Engine stand-in: the conveyor system of a grid; offline no connector is ever waiting.
using Sandbox.Game.GameSystems.Conveyors;
using VRage;
using VRage.Game;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridConveyorSystem
    {
        public bool IsWaitingForConnectorConnection { get; set; }

        // Offline a grid has no conveyor network, so nothing is pushed into it.
        public bool PushGenerateItem(MyDefinitionId itemDefId, MyFixedPoint? ammount, IMyConveyorEndpointBlock start, out MyFixedPoint transferredAmount, bool partialPush = true, bool calcImmediately = false)
        {
            transferredAmount = 0;
            return false;
        }
    }
}
