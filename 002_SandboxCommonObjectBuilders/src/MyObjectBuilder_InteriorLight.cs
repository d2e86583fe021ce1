/*
 * Describes the saved state of a light block as a subclass of MyObjectBuilder_LightingBlock. The
 * subclass declares no data of its own. It repeats the pattern of the two builders above. The type
 * is marked for protobuf-net and for a prebuilt XML serializer assembly. Protected nested classes
 * implement IMemberAccessor for one value type each and inherit all their behaviour. A private
 * nested class creates instances through IActivator in untyped and typed forms.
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
    /// ProtoContract brings the type into protobuf-net serialization. XmlSerializerAssembly tells
    /// XmlSerializer to load the named assembly for its serializer instead of building one at run
    /// time.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_InteriorLight : MyObjectBuilder_LightingBlock
    {
        #region Nested Classes

        /// <summary>
        /// Accessor for a bool member. It contains no code, so what it does is whatever its base
        /// type does, the same base used at this place in the other two builders.
        /// </summary>
        protected class csj : __ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_InteriorLight, bool>
        {
        }

        /// <summary>
        /// MySerializedTextPanelData arrives as a List reference, so null and an empty list are
        /// distinct values for this accessor.
        /// </summary>
        protected class csk : __n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_InteriorLight, List<MySerializedTextPanelData>>
        {
        }

        protected class csl : __n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_InteriorLight, string>
        {
        }

        /// <summary>
        /// This accessor and the bool accessors that follow match csj in value type, so only their
        /// base types distinguish them.
        /// </summary>
        protected class csm : __n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_InteriorLight, bool>
        {
        }

        protected class csn : __ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_InteriorLight, bool>
        {
        }

        protected class cso : __nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_InteriorLight, bool>
        {
        }

        protected class csp : __n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_InteriorLight, bool>
        {
        }

        protected class csq : __n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_InteriorLight, int>
        {
        }

        protected class csr : __n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_InteriorLight, bool>
        {
        }

        /// <summary>
        /// css, ctd and cte all handle long values and are told apart by base type alone.
        /// </summary>
        protected class css : __nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_InteriorLight, long>
        {
        }

        protected class cst : __n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_InteriorLight, string>
        {
        }

        protected class csu : __n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_InteriorLight, SerializableVector3I>
        {
        }

        /// <summary>
        /// ctp handles a SerializableQuaternion too, but for another member, selected by its own
        /// base type.
        /// </summary>
        protected class csv : __ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_InteriorLight, SerializableQuaternion>
        {
        }

        protected class csw : __na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_InteriorLight, float>
        {
        }

        protected class csx : __n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_InteriorLight, float>
        {
        }

        protected class csy : __n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_InteriorLight, SerializableBlockOrientation>
        {
        }

        protected class csz : __ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_InteriorLight, MyObjectBuilder_Inventory>
        {
        }

        protected class cta : __n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_InteriorLight, SerializableVector3>
        {
        }

        protected class ctb : __nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_InteriorLight, string>
        {
        }

        protected class ctc : __n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_InteriorLight, MyObjectBuilder_ConstructionStockpile>
        {
        }

        protected class ctd : __n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_InteriorLight, long>
        {
        }

        protected class cte : __nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_InteriorLight, long>
        {
        }

        protected class ctf : __n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_InteriorLight, MyOwnershipShareModeEnum>
        {
        }

        protected class ctg : __n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_InteriorLight, float>
        {
        }

        /// <summary>
        /// Typed for an array of MySubBlockId, so the value can be null or have zero or more
        /// entries.
        /// </summary>
        protected class cth : __n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_InteriorLight, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }

        protected class cti : __n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_InteriorLight, int>
        {
        }

        /// <summary>
        /// The nullable SerializableDefinitionId lets "no id" be expressed as null.
        /// </summary>
        protected class ctj : __ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_InteriorLight, SerializableDefinitionId?>
        {
        }

        protected class ctk : __na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_InteriorLight, int>
        {
        }

        protected class ctl : __nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_InteriorLight, float>
        {
        }

        protected class ctm : __ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_InteriorLight, MyObjectBuilder_ComponentContainer>
        {
        }

        /// <summary>
        /// ctq uses the same MyStringHash value type, so base type is the only difference between
        /// the two.
        /// </summary>
        protected class ctn : __ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_InteriorLight, MyStringHash>
        {
        }

        protected class cto : __n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_InteriorLight, string>
        {
        }

        protected class ctp : __n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_InteriorLight, SerializableQuaternion>
        {
        }

        protected class ctq : __nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_InteriorLight, MyStringHash>
        {
        }

        protected class ctr : __n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_InteriorLight, string>
        {
        }

        /// <summary>
        /// Creates fresh MyObjectBuilder_InteriorLight objects for code that reaches this type
        /// through IActivator.
        /// </summary>
        private class cts : IActivator, IActivator<MyObjectBuilder_InteriorLight>
        {
            /// <summary>
            /// The untyped path returns the new instance as object. No instance is reused between
            /// calls.
            /// </summary>
            object IActivator.CreateInstance() => new MyObjectBuilder_InteriorLight();

            /// <summary>
            /// The typed path builds the same object and returns it as
            /// MyObjectBuilder_InteriorLight, so no cast is needed.
            /// </summary>
            MyObjectBuilder_InteriorLight IActivator<MyObjectBuilder_InteriorLight>.CreateInstance() => new MyObjectBuilder_InteriorLight();
        }

        #endregion
    }
}
