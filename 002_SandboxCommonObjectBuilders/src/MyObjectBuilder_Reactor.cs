/*
 * Saved state of a reactor block, adding an inventory and a conveyor switch to the fueled power
 * producer builder. SetupForProjector runs the base preparation first, then empties the inventory.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Data;
using VRage.Definitions.ComponentSystem;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders.Definitions;
using VRage.ObjectBuilders.Definitions.Equipment;
using VRage.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [ProtoContract]

    public class MyObjectBuilder_Reactor : MyObjectBuilder_FueledPowerProducer
    {
        [ProtoMember(1), Nullable]
        public MyObjectBuilder_Inventory Inventory;

        public override void SetupForProjector()
        {
            base.SetupForProjector();
            // The null-conditional skips clearing when no inventory is present.
            Inventory?.Clear();
        }

        /// <summary>
        /// DefaultValue(true) matches the initializer, so an omitted value reads back as true.
        /// </summary>
        [ProtoMember(4), System.ComponentModel.DefaultValue(true)]
        public bool UseConveyorSystem = true;
    }
}
