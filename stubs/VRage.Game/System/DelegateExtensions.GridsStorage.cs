// Engine stand-in: calls a handler with four arguments if there is one.
namespace System
{
    public static partial class DelegateExtensions
    {
        public static void InvokeIfNotNull<T1, T2, T3, T4>(this Action<T1, T2, T3, T4> handler, T1 arg1, T2 arg2, T3 arg3, T4 arg4) => handler?.Invoke(arg1, arg2, arg3, arg4);
    }
}
