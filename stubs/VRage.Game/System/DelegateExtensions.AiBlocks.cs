// Engine stand-in: invoking a two-argument handler that may be null, and applying a function to a value (see DelegateExtensions).
namespace System
{
    public static partial class DelegateExtensions
    {
        public static void InvokeIfNotNull<T1, T2>(this Action<T1, T2> handler, T1 arg1, T2 arg2) => handler?.Invoke(arg1, arg2);

        public static TResult Let<T, TResult>(this T value, Func<T, TResult> function) => function(value);
    }
}
