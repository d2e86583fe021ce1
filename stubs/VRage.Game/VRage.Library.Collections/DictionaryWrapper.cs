// Engine stand-in: a dictionary that announces the entries added to it and removed from it.
using System;
using System.Collections.Generic;

namespace VRage.Library.Collections
{
    public partial class DictionaryWrapper<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> m_dictionary = new Dictionary<TKey, TValue>();

        public event Action<TKey, TValue> OnAdded, OnRemoved;

        public Dictionary<TKey, TValue>.KeyCollection Keys => m_dictionary.Keys;
        public IEnumerable<KeyValuePair<TKey, TValue>> KeysValues => m_dictionary;

        public TValue this[TKey key]
        {
            get => m_dictionary[key];
            set
            {
                // An entry that is replaced counts as removed before the new one is added.
                if (m_dictionary.TryGetValue(key, out TValue old))
                    OnRemoved?.Invoke(key, old);
                m_dictionary[key] = value;
                OnAdded?.Invoke(key, value);
            }
        }

        public void Add(TKey key, TValue value) => this[key] = value;
        public bool ContainsKey(TKey key) => m_dictionary.ContainsKey(key);
        public bool TryGetValue(TKey key, out TValue value) => m_dictionary.TryGetValue(key, out value);

        public bool Remove(TKey key)
        {
            if (!m_dictionary.Remove(key, out TValue value))
                return false;
            OnRemoved?.Invoke(key, value);
            return true;
        }

        public void Clear()
        {
            foreach (TKey key in new List<TKey>(m_dictionary.Keys))
                Remove(key);
        }
    }
}
