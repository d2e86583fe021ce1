// Engine stand-in: the room of a grid position; no block is airtight, so there is none.
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridGasSystem
    {
        public MyOxygenRoom GetOxygenRoomForCubeGridPosition(ref Vector3I gridPosition) => null;
    }
}
