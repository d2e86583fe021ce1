/*
 * Declares the serializable builder for store blocks, deriving from
 * MyObjectBuilder_FunctionalBlock and marked for protobuf and XML serialization, with nested
 * accessor classes and a private activator. Every accessor is an empty class whose behaviour lives
 * in its base; it only fixes IMemberAccessor to this builder and one value type. The list matches,
 * base for base and in order, the closing run of MyObjectBuilder_Projector's accessors, so edits
 * to those shared bases affect both builders. The activator supplies fresh default instances
 * through the untyped and typed IActivator interfaces.
 */
using ProtoBuf;
using System.Collections.Generic;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using System.Xml.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// XmlSerializerAssembly names the same pregenerated serializer assembly as the other builders
    /// in this namespace, so XmlSerializer looks there for this type's serialization code.
    /// </summary>
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_StoreBlock : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// Several accessors share a value type; three close over long, for example, each on its
        /// own base. When changing one, identify it by its base rather than by the type it carries.
        /// </summary>
        protected class gty : __ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_StoreBlock, bool> { }
        protected class gtz : __n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_StoreBlock, List<MySerializedTextPanelData>> { }
        protected class gua : __n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_StoreBlock, string> { }
        protected class gub : __n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_StoreBlock, bool> { }
        protected class guc : __ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_StoreBlock, bool> { }
        protected class gud : __nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_StoreBlock, bool> { }
        protected class gue : __n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_StoreBlock, bool> { }
        protected class guf : __n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_StoreBlock, int> { }
        protected class gug : __n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_StoreBlock, bool> { }
        protected class guh : __nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_StoreBlock, long> { }
        protected class gui : __n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_StoreBlock, string> { }
        protected class guj : __n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_StoreBlock, SerializableVector3I> { }
        protected class guk : __ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_StoreBlock, SerializableQuaternion> { }
        protected class gul : __na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_StoreBlock, float> { }
        protected class gum : __n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_StoreBlock, float> { }
        protected class gun : __n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_StoreBlock, SerializableBlockOrientation> { }
        protected class guo : __ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_StoreBlock, MyObjectBuilder_Inventory> { }
        protected class gup : __n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_StoreBlock, SerializableVector3> { }
        protected class guq : __nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_StoreBlock, string> { }
        protected class gur : __n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_StoreBlock, MyObjectBuilder_ConstructionStockpile> { }
        protected class gus : __n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_StoreBlock, long> { }
        protected class gut : __nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_StoreBlock, long> { }
        protected class guu : __n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_StoreBlock, MyOwnershipShareModeEnum> { }
        protected class guv : __n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_StoreBlock, float> { }
        protected class guw : __n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_StoreBlock, MySubBlockId[]> { }
        protected class gux : __n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_StoreBlock, int> { }
        /// <summary>
        /// The nullable value type means the member reached here may hold null instead of an id,
        /// and readers must allow for that.
        /// </summary>
        protected class guy : __ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_StoreBlock, SerializableDefinitionId?> { }
        protected class guz : __na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_StoreBlock, int> { }
        protected class gva : __nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_StoreBlock, float> { }
        protected class gvb : __ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_StoreBlock, MyObjectBuilder_ComponentContainer> { }
        protected class gvc : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_StoreBlock, MyStringHash> { }
        protected class gvd : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_StoreBlock, string> { }
        protected class gve : __n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_StoreBlock, SerializableQuaternion> { }
        protected class gvf : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_StoreBlock, MyStringHash> { }
        protected class gvg : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_StoreBlock, string> { }

        /// <summary>
        /// Private nested activator. Both interface methods call the parameterless constructor, so
        /// each call returns a distinct new MyObjectBuilder_StoreBlock, and repeated calls never
        /// share state.
        /// </summary>
        private class gvh : IActivator, IActivator<MyObjectBuilder_StoreBlock>
        {
            /// <summary>
            /// Returns the instance typed as object, for callers that hold only the untyped
            /// IActivator.
            /// </summary>
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_StoreBlock();
            }

            /// <summary>
            /// Returns the same kind of instance typed as MyObjectBuilder_StoreBlock, so no cast is
            /// needed.
            /// </summary>
            MyObjectBuilder_StoreBlock IActivator<MyObjectBuilder_StoreBlock>.CreateInstance()
            {
                return new MyObjectBuilder_StoreBlock();
            }
        }
    }
}
