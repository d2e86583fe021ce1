/*
 * Declares a serializable object builder that adds no fields to the physical object builder it
 * extends.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// XmlSerializerAssembly names a prebuilt XML serializer assembly; ProtoContract enables
    /// protobuf serialization.
    /// </summary>
    [MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers"), ProtoContract]

    public class MyObjectBuilder_ZoneChipObject : MyObjectBuilder_PhysicalObject { }
}
