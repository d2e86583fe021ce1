/*
 * Holds the settings of a path-recording component and adds no behaviour to its base; protobuf
 * reads it by the ProtoMember tags and XML through the named serializer assembly.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.ObjectBuilders.ComponentSystem;

namespace Sandbox.Common.ObjectBuilders.Definitions;

[ProtoContract]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
[MyObjectBuilderDefinition(null, null)]
public class MyObjectBuilder_PathRecorderComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
{
    [ProtoMember(1)]
    public int MaxRecordTime;

    /// <summary>
    /// The field is a byte, so both update-gap limits can only hold 0 through 255.
    /// </summary>
    [ProtoMember(5)]
    public byte MaxUpdateBetweenRecords;

    [ProtoMember(10)]
    public byte MinUpdateBetweenRecords;

    [ProtoMember(15)]
    public float MaxDistanceBetweenRecords;

    [ProtoMember(20)]
    public float MinDistanceBetweenRecords;
}
