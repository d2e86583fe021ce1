/*
 * Defines the serializable builder for an AI block power component. The class has no fields of its
 * own beyond what MyObjectBuilder_ComponentBase and its ancestors provide. Its nested accessors
 * type the inherited members to this class, and its activator creates blank instances on request.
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

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Both serializer markers apply here as well, and since the body declares nothing, XML and
    /// protobuf output hold only inherited data.
    /// </summary>
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [ProtoContract]
    public class MyObjectBuilder_AiBlockPowerComponent : MyObjectBuilder_ComponentBase
    {

        /// <summary>
        /// Each accessor leaves its body empty and relies fully on the ancestor's nested type,
        /// narrowing only the owner type argument to this builder.
        /// </summary>
        protected class DisabledAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_AiBlockPowerComponent, bool> { }
        protected class TypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_AiBlockPowerComponent, MyStringHash> { }
        protected class SubTypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_AiBlockPowerComponent, string> { }
        protected class TempStringIdSetterAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_AiBlockPowerComponent, MyStringHash> { }
        protected class TempStringIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_AiBlockPowerComponent, string> { }

        /// <summary>
        /// Callers that know only IActivator can create this builder through here, and each call
        /// yields a separate instance.
        /// </summary>
        private class InstanceActivator : IActivator, IActivator<MyObjectBuilder_AiBlockPowerComponent>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_AiBlockPowerComponent();
            }

            MyObjectBuilder_AiBlockPowerComponent IActivator<MyObjectBuilder_AiBlockPowerComponent>.CreateInstance()
            {
                return new MyObjectBuilder_AiBlockPowerComponent();
            }
        }

    }
}
