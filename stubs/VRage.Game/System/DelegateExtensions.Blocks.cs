// Engine stand-in: the engine's helpers on delegates.
namespace System
{
    public static partial class DelegateExtensions
    {
        public static void InvokeIfNotNull(this Action handler) => handler?.Invoke();

        public static void InvokeIfNotNull<T1, T2, T3>(this Action<T1, T2, T3> handler, T1 arg1, T2 arg2, T3 arg3) => handler?.Invoke(arg1, arg2, arg3);
    }
}
