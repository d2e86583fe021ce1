/*
 * Saved state of a random cargo component, which holds only a ContainerType name.
 */
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Serialization;
using ProtoBuf;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RandomCargoEntityComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Has no initializer, so it stays null unless a value is set or read.
        /// </summary>
        [ProtoMember(1)]
        public string ContainerType;
    }
}
