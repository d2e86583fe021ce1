// Working replacement: a dictionary that XML can save (each pair as an item with a Key and a Value).
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace VRage.Serialization
{
    public class SerializableDictionary<K, V> : Dictionary<K, V>, IXmlSerializable
    {
        public SerializableDictionary()
        {
        }

        public SerializableDictionary(Dictionary<K, V> dictionary)
            : base(dictionary)
        {
        }

        public Dictionary<K, V> Dictionary => this;

        XmlSchema IXmlSerializable.GetSchema() => null;

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            XmlSerializer keys = MyObjectBuilderSerializer.GetSerializer(typeof(K), "Key");
            XmlSerializer values = MyObjectBuilderSerializer.GetSerializer(typeof(V), "Value");
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                K key = (K)keys.Deserialize(reader);
                V value = (V)values.Deserialize(reader);
                reader.ReadEndElement();
                Add(key, value);
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlSerializer keys = MyObjectBuilderSerializer.GetSerializer(typeof(K), "Key");
            XmlSerializer values = MyObjectBuilderSerializer.GetSerializer(typeof(V), "Value");
            foreach (KeyValuePair<K, V> pair in this)
            {
                writer.WriteStartElement("item");
                keys.Serialize(writer, pair.Key);
                values.Serialize(writer, pair.Value);
                writer.WriteEndElement();
            }
        }
    }
}
