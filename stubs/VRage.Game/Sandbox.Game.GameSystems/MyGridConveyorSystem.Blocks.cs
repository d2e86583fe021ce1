// Engine stand-in: offline a grid has no conveyor network, so nothing is pushed into it.
using Sandbox.Game.GameSystems.Conveyors;
using VRage;
using VRage.Game;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridConveyorSystem
    {
        public bool PushGenerateItem(MyDefinitionId itemDefId, MyFixedPoint? ammount, IMyConveyorEndpointBlock start, out MyFixedPoint transferredAmount, bool partialPush = true, bool calcImmediately = false)
        {
            transferredAmount = 0;
            return false;
        }
    }
}
