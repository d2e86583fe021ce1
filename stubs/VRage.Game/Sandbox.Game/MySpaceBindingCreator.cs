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

        // The ids of the base, character and tools control contexts.
        public static readonly MyStringId CX_BASE = MyStringId.GetOrCompute("CX_BASE");
        public static readonly MyStringId CX_CHARACTER = MyStringId.GetOrCompute("CX_CHARACTER");
        public static readonly MyStringId AX_TOOLS = MyStringId.GetOrCompute("AX_TOOLS");

        // The id of the GUI input context.
        public static readonly MyStringId CX_GUI = MyStringId.GetOrCompute("CX_GUI");
    }
}
