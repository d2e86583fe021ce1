// Engine stand-in: the ids of the base, character and tools control contexts.
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MySpaceBindingCreator
    {
        public static readonly MyStringId CX_BASE = MyStringId.GetOrCompute("CX_BASE");
        public static readonly MyStringId CX_CHARACTER = MyStringId.GetOrCompute("CX_CHARACTER");
        public static readonly MyStringId AX_TOOLS = MyStringId.GetOrCompute("AX_TOOLS");
    }
}
