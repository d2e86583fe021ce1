/*
 * Saved state for a vending machine block; it adds no fields, so it writes exactly what a store
 * block does, under its own builder type.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game.ObjectBuilders.Definitions;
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
    public class MyObjectBuilder_VendingMachine : MyObjectBuilder_StoreBlock
    {
    }
}
