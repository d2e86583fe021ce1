/*
 * Declares MyObjectBuilder_SurvivalBuffsProgression, a component builder with no fields of its
 * own, tagged for protobuf and XML serialization. Its five accessors use the same bases and value
 * types, in the same order, as those of MyObjectBuilder_SurvivalBuffBase. Its activator likewise
 * produces fresh instances.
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
    public class MyObjectBuilder_SurvivalBuffsProgression : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Because the bases are shared, a change to any of them alters these accessors and the
        /// matching ones of the other component builders together.
        /// </summary>
        protected class gvz : __n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_SurvivalBuffsProgression, bool> { }
        protected class gwa : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_SurvivalBuffsProgression, MyStringHash> { }
        protected class gwb : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_SurvivalBuffsProgression, string> { }
        protected class gwc : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_SurvivalBuffsProgression, MyStringHash> { }
        protected class gwd : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_SurvivalBuffsProgression, string> { }

        /// <summary>
        /// Private activator. The untyped and typed methods build instances the same way, so either
        /// route gives an equivalent new object.
        /// </summary>
        private class gwe : IActivator, IActivator<MyObjectBuilder_SurvivalBuffsProgression>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SurvivalBuffsProgression();
            }

            MyObjectBuilder_SurvivalBuffsProgression IActivator<MyObjectBuilder_SurvivalBuffsProgression>.CreateInstance()
            {
                return new MyObjectBuilder_SurvivalBuffsProgression();
            }
        }
    }
}
