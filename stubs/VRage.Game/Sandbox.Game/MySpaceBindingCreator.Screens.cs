// Engine stand-in: the id of the GUI input context.
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MySpaceBindingCreator
    {
        public static readonly MyStringId CX_GUI = MyStringId.GetOrCompute("CX_GUI");
    }
}
