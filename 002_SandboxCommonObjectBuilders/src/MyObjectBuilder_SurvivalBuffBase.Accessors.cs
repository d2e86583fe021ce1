/*
 * Supplies serialization support for MyObjectBuilder_SurvivalBuffBase: protobuf and XML markings,
 * five nested accessor classes and a private activator that returns new instances. The accessors
 * carry no code of their own; each only ties a base implementation to this builder and one value
 * type.
 */
using ProtoBuf;
using VRage.Game;
using VRage.Network;
using VRage.Utils;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using System.Xml.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public partial class MyObjectBuilder_SurvivalBuffBase : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// This bool accessor uses the same base as the first accessor of the other
        /// MyObjectBuilder_ComponentBase builders in this namespace, so a change to that base
        /// affects all of them.
        /// </summary>
        protected class gvt : __n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, bool> { }
        protected class gvu : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, MyStringHash> { }
        protected class gvv : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, string> { }
        protected class gvw : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, MyStringHash> { }
        protected class gvx : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, string> { }

        /// <summary>
        /// Both interface methods return a new instance from the parameterless constructor, so
        /// callers always get a separate object in its default state.
        /// </summary>
        private class gvy : IActivator, IActivator<MyObjectBuilder_SurvivalBuffBase>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SurvivalBuffBase();
            }

            MyObjectBuilder_SurvivalBuffBase IActivator<MyObjectBuilder_SurvivalBuffBase>.CreateInstance()
            {
                return new MyObjectBuilder_SurvivalBuffBase();
            }
        }
    }
}
