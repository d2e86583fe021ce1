// Working replacement: saves a list item of a derived builder type with its xsi:type, and loads it back as that type.
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace VRage.Serialization
{
    public class MyAbstractXmlSerializer<T> : IXmlSerializable
    {
        public T Data;

        public MyAbstractXmlSerializer()
        {
        }

        public MyAbstractXmlSerializer(T data)
        {
            Data = data;
        }

        public static implicit operator T(MyAbstractXmlSerializer<T> item) => item != null ? item.Data : default;

        public static implicit operator MyAbstractXmlSerializer<T>(T data) => data == null ? null : new MyAbstractXmlSerializer<T>(data);

        XmlSchema IXmlSerializable.GetSchema() => null;

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            string typeName = reader.GetAttribute("type", XmlSchema.InstanceNamespace);
            Type type = typeName != null && MyObjectBuilderSerializer.TryGetType(typeName, out Type found) ? found : typeof(T);
            Data = (T)MyObjectBuilderSerializer.GetSerializer(type, reader.LocalName).Deserialize(reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            Type type = Data.GetType();
            XDocument document = new XDocument();
            using (XmlWriter documentWriter = document.CreateWriter())
                MyObjectBuilderSerializer.GetSerializer(type, "Item").Serialize(documentWriter, Data);
            writer.WriteAttributeString("xsi", "type", XmlSchema.InstanceNamespace, type.Name);
            foreach (XAttribute attribute in document.Root.Attributes())
            {
                if (!attribute.IsNamespaceDeclaration)
                    writer.WriteAttributeString(attribute.Name.LocalName, attribute.Name.NamespaceName, attribute.Value);
            }
            foreach (XNode node in document.Root.Nodes())
                node.WriteTo(writer);
        }
    }
}
