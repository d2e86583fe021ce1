/*
 * Saved state for a welder tool, adding no fields to the engineer tool data it inherits and writes
 * through protobuf and XML.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Welder : MyObjectBuilder_EngineerToolBase
    {
    }
}
