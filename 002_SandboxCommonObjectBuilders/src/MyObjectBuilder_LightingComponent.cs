using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_LightingComponent : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)] public float ColorRed = -1;
        [ProtoMember(2)] public float ColorGreen = -1;
        [ProtoMember(3)] public float ColorBlue = -1;
        [ProtoMember(4)] public float ColorAlpha = -1;
        [ProtoMember(5)] public float Radius = -1;
        [ProtoMember(6)] public float ReflectorRadius = -1;
        [ProtoMember(7)] public float Falloff = -1;
        [ProtoMember(8)] public float Intensity = -1;
        [ProtoMember(9)] public float BlinkIntervalSeconds = -1;
        [ProtoMember(10)] public float BlinkLength = -1;
        [ProtoMember(11)] public float BlinkOffset = -1;
        [ProtoMember(12)] public float Offset = -1;
    }
}
