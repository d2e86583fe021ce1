// Engine stand-in: the ids of the game's controls.
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MyControlsSpace
    {
        public static readonly MyStringId ACTIVE_CONTRACT_SCREEN = MyStringId.GetOrCompute("ACTIVE_CONTRACT_SCREEN");
    }
}
