using System.Xml.Serialization;
using ProtoBuf;
using Sandbox.ModAPI.Interfaces;
using VRage.Collections;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Saves whether the producer uses the conveyor system beside the base component data; the distinct type name lets
    /// the loader recreate an item producer component rather than a generic one.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ItemProducerComponent : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)]
        public bool? UseConveyorSystem;

    }
}
