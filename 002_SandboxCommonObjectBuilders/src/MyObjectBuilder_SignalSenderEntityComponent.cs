/*
 * Describes the saved and replicated state of the signal sender component. The class declares no
 * fields, so it carries only what MyObjectBuilder_ComponentBase and MyObjectBuilder_Base hold. Its
 * nested accessors restate the inherited ones with this class as owner type, and InstanceActivator
 * returns new instances through the untyped or typed IActivator interface.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SignalSenderEntityComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// The bool accessor extends the same MyObjectBuilder_ComponentBase class as the receiver
        /// builder's. Its empty body means all of its work is inherited.
        /// </summary>
        protected new class ComponentBoolAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalSenderEntityComponent, System.Boolean>
        {
        }
        protected new class BaseStringHashAccessor1 : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalSenderEntityComponent, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor1 : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalSenderEntityComponent, string>
        {
        }
        protected new class BaseStringHashAccessor2 : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalSenderEntityComponent, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor2 : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalSenderEntityComponent, string>
        {
        }

        /// <summary>
        /// Both CreateInstance methods are explicit interface members, callable only through an
        /// IActivator reference, and each returns a separate new object.
        /// </summary>
        class InstanceActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_SignalSenderEntityComponent>
        {
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SignalSenderEntityComponent();
            }

            MyObjectBuilder_SignalSenderEntityComponent VRage.Network.IActivator<MyObjectBuilder_SignalSenderEntityComponent>.CreateInstance()
            {
                return new MyObjectBuilder_SignalSenderEntityComponent();
            }
        }

    }
}
