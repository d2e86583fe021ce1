/*
 * Defines the serializable builder for an AI block component. It derives from
 * MyObjectBuilder_ComponentBase and adds no fields, so its saved state is only what it inherits.
 * The accessor classes bind those inherited members to this type, and InstanceActivator creates
 * fresh instances.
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
    /// This builder carries the same XML and protobuf serializer markers as the other builders, so
    /// both formats see only inherited members.
    /// </summary>
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [ProtoContract]
    public class MyObjectBuilder_AiBlockComponent : MyObjectBuilder_ComponentBase
    {

        /// <summary>
        /// This is the only accessor based on MyObjectBuilder_ComponentBase; the four after it come
        /// from MyObjectBuilder_Base.
        /// </summary>
        protected class DisabledAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_AiBlockComponent, bool> { }
        protected class TypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_AiBlockComponent, MyStringHash> { }
        protected class SubTypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_AiBlockComponent, string> { }
        protected class TempStringIdSetterAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_AiBlockComponent, MyStringHash> { }
        protected class TempStringIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_AiBlockComponent, string> { }

        /// <summary>
        /// Both CreateInstance methods build a new object on every call, one returned as object and
        /// one as the concrete type.
        /// </summary>
        private class InstanceActivator : IActivator, IActivator<MyObjectBuilder_AiBlockComponent>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_AiBlockComponent();
            }

            MyObjectBuilder_AiBlockComponent IActivator<MyObjectBuilder_AiBlockComponent>.CreateInstance()
            {
                return new MyObjectBuilder_AiBlockComponent();
            }
        }

    }
}
