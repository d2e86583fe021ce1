/*
 * Holds the settings of an antenna block for protobuf and XML; MaxBroadcastRadius gets its 50000
 * default only from its initializer, while both lightning-rod radii also carry DefaultValue
 * attributes.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions;

[ProtoContract]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
[MyObjectBuilderDefinition(null, null)]
public class MyObjectBuilder_RadioAntennaDefinition : MyObjectBuilder_FunctionalBlockDefinition
{
    [ProtoMember(1)]
    public string ResourceSinkGroup;

    [ProtoMember(5)]
    public float MaxBroadcastRadius = 50000f;

    /// <summary>
    /// The attribute and the initializer both give 10, so data that leaves this element out still
    /// yields a radius of 10.
    /// </summary>
    [DefaultValue(10)]
    [ProtoMember(10)]
    public float LightningRodRadiusLarge = 10f;

    [DefaultValue(2)]
    [ProtoMember(20)]
    public float LightningRodRadiusSmall = 2f;
}
