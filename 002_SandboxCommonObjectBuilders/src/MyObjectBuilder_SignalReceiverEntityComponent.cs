/*
 * Two fields of its own are written by protobuf-net under tags 1 and 2. The nested accessor
 * classes restate the members inherited from MyObjectBuilder_ComponentBase and
 * MyObjectBuilder_Base with this class as owner type. InstanceActivator creates blank instances
 * with the field defaults applied.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Save and replication record for the signal receiver component: its relation filter and toolbar, beside what
    /// MyObjectBuilder_ComponentBase and MyObjectBuilder_Base define.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SignalReceiverEntityComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Tag 1 identifies this field in protobuf data, so the number must stay fixed for stored
        /// and transmitted records to decode. A new record starts with Factions until loading
        /// replaces it.
        /// </summary>
        [ProtoMember(1)]
        public MyTransponderRelationFilter RelationFilter = MyTransponderRelationFilter.Factions;

        /// <summary>
        /// Tag 2 carries the toolbar. With no initializer the field is null until something assigns
        /// it, so code reading it can meet null.
        /// </summary>
        [ProtoMember(2)]
        public VRage.Game.MyObjectBuilder_Toolbar Toolbar;

        /// <summary>
        /// The empty body means the accessor's work is inherited from the
        /// MyObjectBuilder_ComponentBase nested class, with this class as the owner type. Only
        /// inherited members get accessor classes here.
        /// </summary>
        protected new class ComponentBoolAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalReceiverEntityComponent, System.Boolean>
        {
        }
        protected new class BaseStringHashAccessor1 : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalReceiverEntityComponent, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor1 : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalReceiverEntityComponent, string>
        {
        }
        protected new class BaseStringHashAccessor2 : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalReceiverEntityComponent, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor2 : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalReceiverEntityComponent, string>
        {
        }

        /// <summary>
        /// Either CreateInstance method runs the field initializers, so every new record has
        /// RelationFilter set to Factions and Toolbar null.
        /// </summary>
        class InstanceActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_SignalReceiverEntityComponent>
        {
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SignalReceiverEntityComponent();
            }

            MyObjectBuilder_SignalReceiverEntityComponent VRage.Network.IActivator<MyObjectBuilder_SignalReceiverEntityComponent>.CreateInstance()
            {
                return new MyObjectBuilder_SignalReceiverEntityComponent();
            }
        }

    }
}
