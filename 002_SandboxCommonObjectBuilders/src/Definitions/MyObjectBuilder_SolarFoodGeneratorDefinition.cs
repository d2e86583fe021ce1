using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// Solar food generator settings: the item made, how many per batch, seconds per batch, power.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SolarFoodGeneratorDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public SerializableDefinitionId ItemDefinitionId;
        [ProtoMember(2)] public float Quantity;
        [ProtoMember(3)] public float ProductionTime;
        [ProtoMember(4)] public float PowerConsumption;
        [ProtoMember(5)] public string ResourceSinkGroup;
    }
}
