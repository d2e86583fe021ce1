/*
 * Defines the serializable builder for a maintenance panel aggregate component. Unlike the other
 * builders in this set, it lives in the Sandbox.Game.EntityComponents namespace. It stores nothing
 * beyond what MyObjectBuilder_ComponentBase provides, exposes those inherited members through
 * typed accessors, and creates new instances through InstanceActivator.
 */
#region Using Directives

using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;
using VRageMath;

#endregion

namespace Sandbox.Game.EntityComponents
{
    /// <summary>
    /// With no declared members, this builder serializes to XML or protobuf as its inherited
    /// members alone.
    /// </summary>
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [ProtoContract]
    public class MyObjectBuilder_MaintenancePanelAggregate : MyObjectBuilder_ComponentBase
    {

        /// <summary>
        /// Each accessor's second type argument gives the value type of the inherited member it
        /// stands for, and the first ties it to this builder.
        /// </summary>
        protected class DisabledAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_MaintenancePanelAggregate, bool> { }
        protected class TypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_MaintenancePanelAggregate, MyStringHash> { }
        protected class SubTypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_MaintenancePanelAggregate, string> { }
        protected class TempStringIdSetterAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_MaintenancePanelAggregate, MyStringHash> { }
        protected class TempStringIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_MaintenancePanelAggregate, string> { }

        /// <summary>
        /// The two CreateInstance methods must stay in step; each one returns a freshly constructed
        /// builder, never a cached one.
        /// </summary>
        private class InstanceActivator : IActivator, IActivator<MyObjectBuilder_MaintenancePanelAggregate>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_MaintenancePanelAggregate();
            }

            MyObjectBuilder_MaintenancePanelAggregate IActivator<MyObjectBuilder_MaintenancePanelAggregate>.CreateInstance()
            {
                return new MyObjectBuilder_MaintenancePanelAggregate();
            }
        }

    }
}
