// Working replacement: interned string ids (the same string always gives the same hash).
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VRage.Utils
{
    public struct MyStringHash : IEquatable<MyStringHash>, IXmlSerializable
    {
        private static readonly Dictionary<string, MyStringHash> m_ids = new Dictionary<string, MyStringHash>();
        private static readonly Dictionary<int, string> m_strings = new Dictionary<int, string> { { 0, "" } };

        public static readonly MyStringHash NullOrEmpty = default;

        public static explicit operator int(MyStringHash hash) => hash.m_hash;

        private int m_hash;

        public string String
        {
            get { lock (m_ids) return m_strings.TryGetValue(m_hash, out var s) ? s : ""; }
        }

        public static MyStringHash GetOrCompute(string str)
        {
            if (string.IsNullOrEmpty(str))
                return NullOrEmpty;
            lock (m_ids)
            {
                if (m_ids.TryGetValue(str, out var id))
                    return id;
                int hash = StringComparer.Ordinal.GetHashCode(str);
                while (hash == 0 || m_strings.ContainsKey(hash))
                    hash++;
                id = new MyStringHash { m_hash = hash };
                m_ids.Add(str, id);
                m_strings.Add(hash, str);
                return id;
            }
        }

        public override string ToString() => String;
        public bool Equals(MyStringHash other) => m_hash == other.m_hash;
        public override bool Equals(object obj) => obj is MyStringHash other && Equals(other);
        public override int GetHashCode() => m_hash;
        public static bool operator ==(MyStringHash a, MyStringHash b) => a.m_hash == b.m_hash;
        public static bool operator !=(MyStringHash a, MyStringHash b) => a.m_hash != b.m_hash;

        XmlSchema IXmlSerializable.GetSchema() => null;
        void IXmlSerializable.ReadXml(XmlReader reader) => this = GetOrCompute(reader.ReadElementContentAsString());
        void IXmlSerializable.WriteXml(XmlWriter writer) => writer.WriteString(String);
    }
}
