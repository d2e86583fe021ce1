// Engine stand-in: removing a key from a concurrent dictionary by its key alone.
using System.Collections.Concurrent;

namespace VRage.Collections
{
    public static partial class ConcurrentDictionaryExtensions
    {
        public static bool Remove<K, V>(this ConcurrentDictionary<K, V> dictionary, K key) => dictionary.TryRemove(key, out _);
    }
}
