// Engine stand-in: the engine's helpers on delegates and strings.
namespace System
{
    public static class DelegateExtensions
    {
        public static void InvokeIfNotNull<T>(this Action<T> handler, T arg) => handler?.Invoke(arg);

        /// <summary>A 64-bit hash of the text that stays the same from run to run (FNV-1a).</summary>
        public static long GetHashCode64(this string text)
        {
            ulong hash = 14695981039346656037;
            foreach (char c in text)
                hash = (hash ^ c) * 1099511628211;
            return (long)hash;
        }

        public static void InvokeIfNotNull<T1, T2>(this Action<T1, T2> handler, T1 arg1, T2 arg2) => handler?.Invoke(arg1, arg2);

        public static TResult Let<T, TResult>(this T value, Func<T, TResult> function) => function(value);

        public static void InvokeIfNotNull(this Action handler) => handler?.Invoke();

        public static void InvokeIfNotNull<T1, T2, T3>(this Action<T1, T2, T3> handler, T1 arg1, T2 arg2, T3 arg3) => handler?.Invoke(arg1, arg2, arg3);

        public static void InvokeIfNotNull<T1, T2, T3, T4>(this Action<T1, T2, T3, T4> handler, T1 arg1, T2 arg2, T3 arg3, T4 arg4) => handler?.Invoke(arg1, arg2, arg3, arg4);
    }
}
