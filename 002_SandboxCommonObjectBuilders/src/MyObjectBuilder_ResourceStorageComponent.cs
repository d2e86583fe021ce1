using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ResourceStorageComponent : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)] public float FilledRatio;
        [ProtoMember(2)] public bool IsStockpiling;
    }
}
