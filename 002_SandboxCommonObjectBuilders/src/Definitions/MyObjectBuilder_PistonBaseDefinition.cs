/*
 * Holds the settings of a piston block, read by protobuf and XML; fields that the data leaves out
 * keep their initializers, so Minimum is 0, Maximum 10 and MaxVelocity 5.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions;

[ProtoContract]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
[MyObjectBuilderDefinition(null, null)]
public class MyObjectBuilder_PistonBaseDefinition : MyObjectBuilder_MechanicalConnectionBlockBaseDefinition
{
    /// <summary>
    /// Protobuf matches fields by these tag numbers, so changing a tag stops existing serialized
    /// data from filling that field.
    /// </summary>
    [ProtoMember(1)]
    public float Minimum;

    [ProtoMember(4)]
    public float Maximum = 10f;

    [ProtoMember(7)]
    public float MaxVelocity = 5f;

    [ProtoMember(10)]
    public string ResourceSinkGroup;

    [ProtoMember(13)]
    public float RequiredPowerInput;

    [ProtoMember(16)]
    public float MaxImpulse;

    [ProtoMember(19)]
    public float DefaultMaxImpulseAxis;

    [ProtoMember(22)]
    public float DefaultMaxImpulseNonAxis;

    [ProtoMember(25)]
    public float DangerousImpulseThreshold;
}
