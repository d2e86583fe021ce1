using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_LightingComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public MyBounds LightRadius;
        [ProtoMember(2)] public MyBounds LightReflectorRadius;
        [ProtoMember(3)] public MyBounds LightFalloff;
        [ProtoMember(4)] public MyBounds LightIntensity;
        [ProtoMember(5)] public MyBounds LightOffset;
        [ProtoMember(6)] public MyBounds BlinkIntervalSeconds;
        [ProtoMember(7)] public MyBounds BlinkLength;
        [ProtoMember(8)] public MyBounds BlinkOffset;
        [ProtoMember(9)] public string Flare;
    }
}
