// Engine stand-in: a grid's oxygen system; a block is airtight (on all its faces) as its definition says.
using Sandbox.Game.Entities.Cube;
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridGasSystem
    {
        public static bool IsAirtightBlock(MySlimBlock block, Vector3I pos, Vector3 normal) => block.BlockDefinition?.IsAirTight == true;

        // The room of a grid position; no rooms are kept offline, so there is none.
        public MyOxygenRoom GetOxygenRoomForCubeGridPosition(ref Vector3I gridPosition) => null;
    }
}
