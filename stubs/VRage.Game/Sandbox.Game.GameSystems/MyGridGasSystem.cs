// Engine stand-in: a grid's oxygen system; no block is airtight.
using Sandbox.Game.Entities.Cube;
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridGasSystem
    {
        public static bool IsAirtightBlock(MySlimBlock block, Vector3I pos, Vector3 normal) => false;

        // The room of a grid position; no block is airtight, so there is none.
        public MyOxygenRoom GetOxygenRoomForCubeGridPosition(ref Vector3I gridPosition) => null;
    }
}
