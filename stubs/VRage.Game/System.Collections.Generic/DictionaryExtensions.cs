// Engine stand-in: the value of a key, made and added when missing.
namespace System.Collections.Generic
{
    public static class DictionaryExtensions
    {
        public static TValue GetValueOrNew<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
        {
            if (!dictionary.TryGetValue(key, out TValue value))
                dictionary[key] = value = new TValue();
            return value;
        }
    }
}
