// Engine stand-in: input contexts nested in a parent context (see MyControllerHelper).
using VRage.Utils;

namespace VRage.Input
{
    public static partial class MyControllerHelper
    {
        public static MyStringId GetParentedContext(MyStringId parent, MyStringId context) => MyStringId.GetOrCompute(parent.String + "/" + context.String);
    }
}
