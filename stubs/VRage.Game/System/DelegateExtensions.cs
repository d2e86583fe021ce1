// Engine stand-in: the engine's helpers on delegates and strings.
namespace System
{
    public static partial class DelegateExtensions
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
    }
}
