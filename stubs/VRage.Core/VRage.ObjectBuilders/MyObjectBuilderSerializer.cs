// Working replacement: saves object builders to XML and loads them back; builder types are found by their attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using VRage.Network;
using VRage.Serialization;

namespace VRage.ObjectBuilders
{
    public static class MyObjectBuilderSerializer
    {
        private static readonly Dictionary<string, Type> m_typesByName = new Dictionary<string, Type>();
        private static readonly Dictionary<(Type, string), XmlSerializer> m_serializers = new Dictionary<(Type, string), XmlSerializer>();

        /// <summary>Registers each class of the assembly that carries MyObjectBuilderDefinition.</summary>
        public static void RegisterFromAssembly(Assembly assembly)
        {
            lock (m_serializers)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsDefined(typeof(MyObjectBuilderDefinitionAttribute), false) && !type.IsAbstract)
                        m_typesByName[type.Name] = type;
                }
                m_serializers.Clear();
            }
        }

        /// <summary>Registers a builder class that carries no MyObjectBuilderDefinition but is named elsewhere as a builder (a component's MyComponentBuilder).</summary>
        public static void RegisterType(Type type)
        {
            lock (m_serializers)
            {
                m_typesByName[type.Name] = type;
                m_serializers.Clear();
            }
        }

        public static bool TryGetType(string name, out Type type)
        {
            lock (m_serializers)
                return m_typesByName.TryGetValue(name, out type);
        }

        /// <summary>A new builder made by the activator that the type holds, else by its constructor.</summary>
        public static MyObjectBuilder_Base CreateNewObject(Type type)
        {
            Type activatorType = type.GetNestedTypes(BindingFlags.NonPublic | BindingFlags.Public)
                .FirstOrDefault(nested => typeof(IActivator).IsAssignableFrom(nested));
            object instance = activatorType != null
                ? ((IActivator)Activator.CreateInstance(activatorType, true)).CreateInstance()
                : Activator.CreateInstance(type);
            return (MyObjectBuilder_Base)instance;
        }

        /// <summary>The serializer of a type, knowing every registered builder type; the root element is the type's name unless given.</summary>
        public static XmlSerializer GetSerializer(Type type, string rootName = null)
        {
            lock (m_serializers)
            {
                if (!m_serializers.TryGetValue((type, rootName), out XmlSerializer serializer))
                {
                    Type[] extraTypes = m_typesByName.Values.Where(t => t != type).ToArray();
                    serializer = new XmlSerializer(type, DynamicItemOverrides(extraTypes.Append(type)), extraTypes,
                        rootName == null ? null : new XmlRootAttribute(rootName), null);
                    m_serializers.Add((type, rootName), serializer);
                }
                return serializer;
            }
        }

        /// <summary>
        /// A list whose XmlArrayItem names MyAbstractXmlSerializer&lt;T&gt; holds items of T or of a builder
        /// derived from it: each item is saved under that element name, with its own type in xsi:type.
        /// </summary>
        private static XmlAttributeOverrides DynamicItemOverrides(IEnumerable<Type> types)
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            foreach (Type type in types)
            {
                foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    Type itemType = member.GetCustomAttribute<XmlArrayItemAttribute>()?.Type;
                    if (itemType == null || !itemType.IsGenericType || itemType.GetGenericTypeDefinition() != typeof(MyAbstractXmlSerializer<>))
                        continue;
                    XmlAttributes attributes = new XmlAttributes();
                    attributes.XmlArrayItems.Add(new XmlArrayItemAttribute(member.GetCustomAttribute<XmlArrayItemAttribute>().ElementName, itemType.GetGenericArguments()[0]));
                    overrides.Add(type, member.Name, attributes);
                }
            }
            return overrides;
        }

        public static void SerializeXML(Stream writeTo, MyObjectBuilder_Base objectBuilder)
        {
            using XmlWriter writer = XmlWriter.Create(writeTo, new XmlWriterSettings { Indent = true });
            GetSerializer(objectBuilder.GetType()).Serialize(writer, objectBuilder);
        }

        public static void SerializeXML(string path, MyObjectBuilder_Base objectBuilder)
        {
            using FileStream stream = File.Create(path);
            SerializeXML(stream, objectBuilder);
        }

        /// <summary>Loads a builder whose root element names its type: T itself or a registered type derived from it.</summary>
        public static bool DeserializeXML<T>(Stream reader, out T objectBuilder) where T : MyObjectBuilder_Base
        {
            using XmlReader xmlReader = XmlReader.Create(reader);
            xmlReader.MoveToContent();
            if (!TryGetType(xmlReader.LocalName, out Type type) && xmlReader.LocalName == typeof(T).Name)
                type = typeof(T);
            objectBuilder = type != null && typeof(T).IsAssignableFrom(type) ? (T)GetSerializer(type).Deserialize(xmlReader) : null;
            return objectBuilder != null;
        }

        public static bool DeserializeXML<T>(string path, out T objectBuilder) where T : MyObjectBuilder_Base
        {
            using FileStream stream = File.OpenRead(path);
            return DeserializeXML(stream, out objectBuilder);
        }

        public static MyObjectBuilder_Base Clone(MyObjectBuilder_Base toClone)
        {
            XmlSerializer serializer = GetSerializer(toClone.GetType());
            using MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, toClone);
            stream.Position = 0;
            return (MyObjectBuilder_Base)serializer.Deserialize(stream);
        }
    }
}
