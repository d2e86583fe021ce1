// Engine stand-in: invoking a two-argument handler that may be null (see DelegateExtensions).
namespace System
{
    public static partial class DelegateExtensions
    {
        public static void InvokeIfNotNull<T1, T2>(this Action<T1, T2> handler, T1 arg1, T2 arg2) => handler?.Invoke(arg1, arg2);
    }
}
