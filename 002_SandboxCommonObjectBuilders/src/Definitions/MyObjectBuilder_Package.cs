/*
 * Defines an object builder that adds no members to the physical object builder it inherits from.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// These attributes mark the type for protobuf and XML serialization, with XML using a prebuilt
    /// serializer assembly.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Package : MyObjectBuilder_PhysicalObject
    {
    }
}
