using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// The solar food generator saves its production state; the other two builders add no fields,
    /// and the concrete type alone tells which solar component it describes.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SolarFoodGenerator : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)] public float ItemProductionRemainingFrames;
        [ProtoMember(2)] public float ItemsPerMinute;
        [ProtoMember(3)] public float TimeRemainingUntilNextBatch;
        [ProtoMember(4)] public float Progress;
    }

    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SolarGameLogicComponent : MyObjectBuilder_ComponentBase
    {
    }

    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SolarOccludableComponent : MyObjectBuilder_ComponentBase
    {
    }
}
