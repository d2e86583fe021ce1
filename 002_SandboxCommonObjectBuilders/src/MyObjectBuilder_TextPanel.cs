/*
 * Defines a text panel object builder that declares no fields, so everything it saves and loads
 * comes from MyObjectBuilder_FunctionalBlock.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// ProtoContract lets protobuf-net serialize this type even though it declares no members
    /// itself.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_TextPanel : MyObjectBuilder_FunctionalBlock
    {
    }
}
