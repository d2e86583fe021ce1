// Engine stand-in: the debug switches of use objects' hinges, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static bool USEOBJECT_FORCED_HINGE;

        public static float USEOBJECT_HINGE_DEBUG_X, USEOBJECT_HINGE_DEBUG_Y, USEOBJECT_HINGE_DEBUG_Z;
    }
}
