/*
 * Declares a builder type that adds no fields, so it saves and loads only the state that
 * MyObjectBuilder_CubeBlock defines.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Passage : MyObjectBuilder_CubeBlock
    {
    }
}
