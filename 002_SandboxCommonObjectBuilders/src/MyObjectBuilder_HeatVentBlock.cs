/*
 * Describes the saved state of a block as a subclass of MyObjectBuilder_FunctionalBlock. The
 * subclass declares no fields or properties of its own. The type is marked for protobuf-net
 * through ProtoContract and for XML through a prebuilt serializer assembly. Its protected nested
 * classes each implement IMemberAccessor for one value type and add no code, so each one behaves
 * as its base type does. A private nested activator creates empty instances through both the
 * untyped and the typed IActivator interface.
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
    /// ProtoContract opts the type into protobuf-net serialization. XmlSerializerAssembly points
    /// XmlSerializer at the named prebuilt assembly instead of generating a serializer at run time.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_HeatVentBlock : MyObjectBuilder_FunctionalBlock
    {
        #region Nested Classes

        /// <summary>
        /// Accessor for a bool member. The empty body leaves all behaviour to the base type. The
        /// same base type sits at this place in the hydrogen engine and interior light builders,
        /// with only the owning type argument changed.
        /// </summary>
        protected class cpc : __ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_HeatVentBlock, bool>
        {
        }

        /// <summary>
        /// Typed for a list of MySerializedTextPanelData, which is a reference type, so the value
        /// it handles can be null as well as an empty list.
        /// </summary>
        protected class cpd : __n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_HeatVentBlock, List<MySerializedTextPanelData>>
        {
        }

        protected class cpe : __n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_HeatVentBlock, string>
        {
        }

        /// <summary>
        /// This accessor and the bool accessors after it share their value type with cpc, so only
        /// their base types tell their members apart.
        /// </summary>
        protected class cpf : __n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_HeatVentBlock, bool>
        {
        }

        protected class cpg : __ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_HeatVentBlock, bool>
        {
        }

        protected class cph : __nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_HeatVentBlock, bool>
        {
        }

        protected class cpi : __n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_HeatVentBlock, bool>
        {
        }

        protected class cpj : __n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_HeatVentBlock, int>
        {
        }

        protected class cpk : __n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_HeatVentBlock, bool>
        {
        }

        /// <summary>
        /// The long accessors cpl, cpw and cpx likewise differ only by base type.
        /// </summary>
        protected class cpl : __nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_HeatVentBlock, long>
        {
        }

        protected class cpm : __n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_HeatVentBlock, string>
        {
        }

        protected class cpn : __n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_HeatVentBlock, SerializableVector3I>
        {
        }

        /// <summary>
        /// SerializableQuaternion is also the type of cqi, which reaches a different member through
        /// a different base type.
        /// </summary>
        protected class cpo : __ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_HeatVentBlock, SerializableQuaternion>
        {
        }

        protected class cpp : __na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_HeatVentBlock, float>
        {
        }

        protected class cpq : __n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_HeatVentBlock, float>
        {
        }

        protected class cpr : __n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_HeatVentBlock, SerializableBlockOrientation>
        {
        }

        protected class cps : __ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyObjectBuilder_Inventory>
        {
        }

        protected class cpt : __n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_HeatVentBlock, SerializableVector3>
        {
        }

        protected class cpu : __nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_HeatVentBlock, string>
        {
        }

        protected class cpv : __n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyObjectBuilder_ConstructionStockpile>
        {
        }

        protected class cpw : __n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_HeatVentBlock, long>
        {
        }

        protected class cpx : __nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_HeatVentBlock, long>
        {
        }

        protected class cpy : __n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyOwnershipShareModeEnum>
        {
        }

        protected class cpz : __n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_HeatVentBlock, float>
        {
        }

        /// <summary>
        /// Typed for an array of MySubBlockId, which may be null or hold any number of entries,
        /// including none.
        /// </summary>
        protected class cqa : __n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }

        protected class cqb : __n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_HeatVentBlock, int>
        {
        }

        /// <summary>
        /// The nullable type lets this accessor carry the absence of a definition id as well as a
        /// value.
        /// </summary>
        protected class cqc : __ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_HeatVentBlock, SerializableDefinitionId?>
        {
        }

        protected class cqd : __na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_HeatVentBlock, int>
        {
        }

        protected class cqe : __nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_HeatVentBlock, float>
        {
        }

        protected class cqf : __ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyObjectBuilder_ComponentContainer>
        {
        }

        protected class cqg : __ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyStringHash>
        {
        }

        protected class cqh : __n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_HeatVentBlock, string>
        {
        }

        protected class cqi : __n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_HeatVentBlock, SerializableQuaternion>
        {
        }

        /// <summary>
        /// This is the second MyStringHash accessor besides cqg, and its base type, not its value
        /// type, sets which member it serves.
        /// </summary>
        protected class cqj : __nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_HeatVentBlock, MyStringHash>
        {
        }

        protected class cqk : __n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_HeatVentBlock, string>
        {
        }

        /// <summary>
        /// Only this nested class creates instances; the accessors above create none.
        /// </summary>
        private class cql : IActivator, IActivator<MyObjectBuilder_HeatVentBlock>
        {
            /// <summary>
            /// The untyped form serves callers that know the builder type only at run time. Each
            /// call returns a fresh instance made by the parameterless constructor.
            /// </summary>
            object IActivator.CreateInstance() => new MyObjectBuilder_HeatVentBlock();

            /// <summary>
            /// The typed form does the same creation but returns the concrete type, so the caller
            /// needs no cast.
            /// </summary>
            MyObjectBuilder_HeatVentBlock IActivator<MyObjectBuilder_HeatVentBlock>.CreateInstance() => new MyObjectBuilder_HeatVentBlock();
        }

        #endregion
    }
}
