// Engine stand-in: a definition id (type and subtype names) as it is saved.
using System.Xml.Serialization;

namespace VRage.ObjectBuilders
{
    public struct SerializableDefinitionId
    {
        [XmlElement("TypeId")]
        public string TypeIdString;

        [XmlElement("SubtypeId")]
        public string SubtypeName;

        public SerializableDefinitionId(string typeIdString, string subtypeName)
        {
            TypeIdString = typeIdString;
            SubtypeName = subtypeName;
        }

        [XmlIgnore]
        public MyObjectBuilderType TypeId => MyObjectBuilderSerializer.TryGetType(TypeIdString, out System.Type type) || MyObjectBuilderSerializer.TryGetType("MyObjectBuilder_" + TypeIdString, out type) ? type : null;

        public bool IsNull() => string.IsNullOrEmpty(TypeIdString);
    }
}
