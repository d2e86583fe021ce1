// Engine stand-in: the game's main thread; the offline host runs everything on the thread that calls it.
using System.Threading;

namespace VRage.Utils
{
    public static partial class MyUtils
    {
        public static Thread MainThread => Thread.CurrentThread;
    }
}
