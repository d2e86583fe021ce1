/*
 * Describes the saved state of a power producer block as a subclass of
 * MyObjectBuilder_FueledPowerProducer. The subclass adds no fields or properties of its own. It
 * follows the same layout as the heat vent builder above: protobuf-net and prebuilt XML serializer
 * attributes, protected accessors with empty bodies, and a private activator. Each accessor
 * implements IMemberAccessor for one value type and takes all its behaviour from its base type, so
 * the pairing of base type and value type is what distinguishes them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ObjectBuilders.VisualScripting;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// ProtoContract enables protobuf-net for the type. XmlSerializerAssembly names the assembly
    /// holding a ready-made XmlSerializer, so none is generated at run time.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_HydrogenEngine : MyObjectBuilder_FueledPowerProducer
    {
        #region Nested Classes

        /// <summary>
        /// Accessor for a bool member with an empty body. Its base type is the one cpc uses for the
        /// heat vent builder.
        /// </summary>
        protected class cqn : __ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_HydrogenEngine, bool>
        {
        }

        /// <summary>
        /// The list value is a reference, so this accessor can hand over null as well as an empty
        /// or filled list of MySerializedTextPanelData.
        /// </summary>
        protected class cqo : __n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_HydrogenEngine, List<MySerializedTextPanelData>>
        {
        }

        protected class cqp : __n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_HydrogenEngine, string>
        {
        }

        /// <summary>
        /// This accessor shares bool with cqn and the later bool accessors, so only its base type
        /// separates it from them.
        /// </summary>
        protected class cqq : __n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_HydrogenEngine, bool>
        {
        }

        protected class cqr : __ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_HydrogenEngine, bool>
        {
        }

        protected class cqs : __nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_HydrogenEngine, bool>
        {
        }

        protected class cqt : __n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_HydrogenEngine, bool>
        {
        }

        protected class cqu : __n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_HydrogenEngine, int>
        {
        }

        protected class cqv : __n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_HydrogenEngine, bool>
        {
        }

        /// <summary>
        /// One of three long accessors, with crh and cri. As with the bools, the base type decides
        /// which member each one serves.
        /// </summary>
        protected class cqw : __nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_HydrogenEngine, long>
        {
        }

        protected class cqx : __n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_HydrogenEngine, string>
        {
        }

        protected class cqy : __n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_HydrogenEngine, SerializableVector3I>
        {
        }

        /// <summary>
        /// crt also carries a SerializableQuaternion, through another base type.
        /// </summary>
        protected class cqz : __ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_HydrogenEngine, SerializableQuaternion>
        {
        }

        protected class cra : __na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_HydrogenEngine, float>
        {
        }

        protected class crb : __n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_HydrogenEngine, float>
        {
        }

        protected class crc : __n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_HydrogenEngine, SerializableBlockOrientation>
        {
        }

        protected class crd : __ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyObjectBuilder_Inventory>
        {
        }

        protected class cre : __n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_HydrogenEngine, SerializableVector3>
        {
        }

        protected class crf : __nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_HydrogenEngine, string>
        {
        }

        protected class crg : __n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyObjectBuilder_ConstructionStockpile>
        {
        }

        protected class crh : __n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_HydrogenEngine, long>
        {
        }

        protected class cri : __nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_HydrogenEngine, long>
        {
        }

        protected class crj : __n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyOwnershipShareModeEnum>
        {
        }

        protected class crk : __n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_HydrogenEngine, float>
        {
        }

        /// <summary>
        /// The array may be null or empty, since an array of MySubBlockId places no lower bound on
        /// its length.
        /// </summary>
        protected class crl : __n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }

        protected class crm : __n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_HydrogenEngine, int>
        {
        }

        /// <summary>
        /// Because the value type is nullable, a missing definition id can be represented as null
        /// rather than as a default id.
        /// </summary>
        protected class crn : __ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_HydrogenEngine, SerializableDefinitionId?>
        {
        }

        protected class cro : __na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_HydrogenEngine, int>
        {
        }

        protected class crp : __nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_HydrogenEngine, float>
        {
        }

        protected class crq : __ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyObjectBuilder_ComponentContainer>
        {
        }

        /// <summary>
        /// The MyStringHash value type is shared with cru, so the two differ only by base type.
        /// </summary>
        protected class crr : __ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyStringHash>
        {
        }

        protected class crs : __n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_HydrogenEngine, string>
        {
        }

        protected class crt : __n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_HydrogenEngine, SerializableQuaternion>
        {
        }

        protected class cru : __nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_HydrogenEngine, MyStringHash>
        {
        }

        protected class crv : __n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_HydrogenEngine, string>
        {
        }

        /// <summary>
        /// Private creator for MyObjectBuilder_HydrogenEngine, exposed only through the IActivator
        /// interfaces it implements.
        /// </summary>
        private class crw : IActivator, IActivator<MyObjectBuilder_HydrogenEngine>
        {
            /// <summary>
            /// The untyped entry point returns the new builder as object. Every call constructs a
            /// separate instance.
            /// </summary>
            object IActivator.CreateInstance() => new MyObjectBuilder_HydrogenEngine();

            /// <summary>
            /// The generic entry point builds the same kind of instance, statically typed as
            /// MyObjectBuilder_HydrogenEngine.
            /// </summary>
            MyObjectBuilder_HydrogenEngine IActivator<MyObjectBuilder_HydrogenEngine>.CreateInstance() => new MyObjectBuilder_HydrogenEngine();
        }

        #endregion
    }
}
