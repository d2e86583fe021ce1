using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ResourceStorageComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public float Capacity;
        [ProtoMember(2)] public SerializableDefinitionId StoredResourceId;
        [ProtoMember(3)] public string ResourceSourceGroup;
        [ProtoMember(4)] public string ResourceSinkGroup;
        [ProtoMember(5)] public float LeakPercent;
        [ProtoMember(6)] public float UpperLimitRatio = 1f;
        [ProtoMember(7)] public float LowerLimitRatio;
    }
}
