// Engine stand-in: the ids of the game's input contexts.
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MySpaceBindingCreator
    {
        public static readonly MyStringId CX_SPACESHIP = MyStringId.GetOrCompute("CX_SPACESHIP");
        public static readonly MyStringId AX_BUILD = MyStringId.GetOrCompute("AX_BUILD");
        public static readonly MyStringId AX_VOXEL = MyStringId.GetOrCompute("AX_VOXEL");
        public static readonly MyStringId AX_CLIPBOARD = MyStringId.GetOrCompute("AX_CLIPBOARD");
        public static readonly MyStringId AX_ACTIONS = MyStringId.GetOrCompute("AX_ACTIONS");
    }
}
