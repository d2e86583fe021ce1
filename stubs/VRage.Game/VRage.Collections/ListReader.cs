// Engine stand-in: a read-only view of a list.
using System.Collections;
using System.Collections.Generic;

namespace VRage.Collections
{
    public struct ListReader<T> : IEnumerable<T>
    {
        private readonly List<T> m_list;

        public ListReader(List<T> list) => m_list = list;

        public static implicit operator ListReader<T>(List<T> list) => new ListReader<T>(list);

        public int Count => m_list?.Count ?? 0;

        public IEnumerator<T> GetEnumerator() => (m_list ?? new List<T>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public T this[int index] => m_list[index];
    }
}
