// Engine stand-in (a working collection): a list that several threads may add to and take from the front of.
using System.Collections.Generic;

namespace VRage.Collections
{
    public partial class MyConcurrentList<T>
    {
        private readonly List<T> m_list = new List<T>();

        public void Add(T value)
        {
            lock (m_list)
                m_list.Add(value);
        }

        public bool TryDequeueFront(ref T value)
        {
            lock (m_list)
            {
                if (m_list.Count == 0)
                    return false;
                value = m_list[0];
                m_list.RemoveAt(0);
                return true;
            }
        }
    }
}
