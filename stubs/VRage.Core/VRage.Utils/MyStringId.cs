// Working replacement: interned string ids, numbered in the order they are first asked for.
using System;
using System.Collections.Generic;

namespace VRage.Utils
{
    public struct MyStringId : IEquatable<MyStringId>
    {
        private static readonly Dictionary<string, MyStringId> m_ids = new Dictionary<string, MyStringId>();
        private static readonly List<string> m_strings = new List<string> { "" };

        public static readonly MyStringId NullOrEmpty = default;

        public int Id { get; private set; }

        public string String
        {
            get { lock (m_ids) return m_strings[Id]; }
        }

        public static MyStringId GetOrCompute(string str)
        {
            if (string.IsNullOrEmpty(str))
                return NullOrEmpty;
            lock (m_ids)
            {
                if (!m_ids.TryGetValue(str, out var id))
                {
                    id = new MyStringId { Id = m_strings.Count };
                    m_strings.Add(str);
                    m_ids.Add(str, id);
                }
                return id;
            }
        }

        public override string ToString() => String;
        public bool Equals(MyStringId other) => Id == other.Id;
        public override bool Equals(object obj) => obj is MyStringId other && Equals(other);
        public override int GetHashCode() => Id;
        public static bool operator ==(MyStringId a, MyStringId b) => a.Id == b.Id;
        public static bool operator !=(MyStringId a, MyStringId b) => a.Id != b.Id;
    }
}
