// Engine stand-in: the engine's assertions; a failed one is logged as an error.
namespace VRage.Utils
{
    public static partial class MyDebug
    {
        public static void FailRelease(string message) => MyLog.Default.Error(message);
    }
}
