/*
 * Holds the settings of a projector block for protobuf and XML; tags are matched by number and not
 * by order, so AllowWelding at tag 13 can come before AllowScaling at tag 10.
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
public class MyObjectBuilder_ProjectorDefinition : MyObjectBuilder_FunctionalBlockDefinition
{
    [ProtoMember(1)]
    public string ResourceSinkGroup;

    [ProtoMember(4)]
    public float RequiredPowerInput;

    [ProtoMember(7)]
    public string IdleSound;

    /// <summary>
    /// The attribute agrees with the initializer, so XML output can leave the value out when it is
    /// true, and reading it back still gives true.
    /// </summary>
    [DefaultValue(true)]
    [ProtoMember(13)]
    public bool AllowWelding = true;

    [ProtoMember(10)]
    public bool AllowScaling;

    [ProtoMember(16)]
    public bool IgnoreSize;

    [ProtoMember(22)]
    public int RotationAngleStepDeg = 90;
}
