/*
 * Holds the serialized state of a sub-model component: an asset path, a scale factor and an
 * optional rotation, each tagged for protobuf. It also carries nested accessor classes on shared
 * bases and a private activator that makes empty instances.
 */
using ProtoBuf;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRage.Game.ObjectBuilders.ComponentSystem;
using System.Xml.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SubModelComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Protobuf tags 1 to 3 identify these fields in stored data. Changing or reusing a number
        /// makes existing data load into the wrong field or be skipped.
        /// </summary>
        [ProtoMember(1)]
        public string ModelAssetPath;

        /// <summary>
        /// There is no initializer, so a fresh instance, or one read from data without this field,
        /// has a scale of 0.
        /// </summary>
        [ProtoMember(2)]
        public float ScaleFactor;

        /// <summary>
        /// Nullable, so the rotation can be left unset; it starts as null.
        /// </summary>
        [ProtoMember(3)]
        public float? SubModelRotation;

        protected class gvl : __n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_SubModelComponent, bool> { }
        protected class gvm : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_SubModelComponent, MyStringHash> { }
        protected class gvn : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_SubModelComponent, string> { }
        protected class gvo : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_SubModelComponent, MyStringHash> { }
        protected class gvp : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_SubModelComponent, string> { }

        /// <summary>
        /// Both methods return a new instance from the parameterless constructor, so the three
        /// fields start at null, 0 and null.
        /// </summary>
        private class gvq : IActivator, IActivator<MyObjectBuilder_SubModelComponent>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SubModelComponent();
            }

            MyObjectBuilder_SubModelComponent IActivator<MyObjectBuilder_SubModelComponent>.CreateInstance()
            {
                return new MyObjectBuilder_SubModelComponent();
            }
        }
    }
}
