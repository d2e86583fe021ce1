/*
 * Component definition data holding a range, a gain and two flags, read by protobuf and XML; when
 * the data is missing, Range is 5, RadiationGain is 4 and both flags are false.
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
public class MyObjectBuilder_RadiationSourceEntityComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
{
    [ProtoMember(1)]
    public float Range = 5f;

    [ProtoMember(5)]
    public float RadiationGain = 4f;

    [ProtoMember(9)]
    public bool OnlyWhenDamaged;

    [ProtoMember(13)]
    public bool SquaredFalloff;
}
