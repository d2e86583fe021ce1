// Engine stand-in (a working collection): a dictionary whose writes wait in a cache until ApplyChanges; reads see the applied state.
using System.Collections;
using System.Collections.Generic;

namespace VRage.Collections
{
    public partial class CachingDictionary<K, V> : IEnumerable<KeyValuePair<K, V>>
    {
        private readonly Dictionary<K, V> m_dictionary = new Dictionary<K, V>();

        private readonly List<(K Key, V Value, bool Remove)> m_changes = new List<(K, V, bool)>();

        public Dictionary<K, V>.KeyCollection Keys => m_dictionary.Keys;

        public V this[K key]
        {
            get => m_dictionary[key];
            set => m_changes.Add((key, value, false));
        }

        public void Add(K key, V value) => m_changes.Add((key, value, false));

        public void Remove(K key) => m_changes.Add((key, default, true));

        public bool ContainsKey(K key) => m_dictionary.ContainsKey(key);

        public bool TryGetValue(K key, out V value) => m_dictionary.TryGetValue(key, out value);

        public void ApplyChanges()
        {
            foreach ((K key, V value, bool remove) in m_changes)
            {
                if (remove)
                    m_dictionary.Remove(key);
                else
                    m_dictionary[key] = value;
            }
            m_changes.Clear();
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator() => m_dictionary.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
