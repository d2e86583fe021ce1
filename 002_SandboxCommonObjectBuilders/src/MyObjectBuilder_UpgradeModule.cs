/*
 * Saved state for an upgrade module block, adding no fields to what functional blocks already
 * write through protobuf and XML.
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
    public class MyObjectBuilder_UpgradeModule : MyObjectBuilder_FunctionalBlock
    {
    }
}
