/*
 * Declares the serializable builder for projector blocks, marked for both protobuf and XML
 * serialization, along with a set of nested accessor classes and a private activator. Each
 * accessor pairs a base implementation declared outside the class with IMemberAccessor closed over
 * MyObjectBuilder_Projector and one value type, so code that knows only that interface can get at
 * a member. The class declares no fields of its own, so it holds no state beyond what its base
 * chain provides. The activator gives holders of either the untyped or the typed interface a way
 * to make a fresh, empty instance.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// ProtoContract opts the type into protobuf-net serialization. XmlSerializerAssembly names the
    /// assembly where XmlSerializer looks for pregenerated serialization code for this type,
    /// instead of generating that code at run time.
    /// </summary>
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Projector : MyObjectBuilder_ProjectorBase
    {
        /// <summary>
        /// Each nested accessor is an empty class. All of its behaviour comes from its base, and
        /// the class only fixes the generic arguments to this builder and one value type. Keep
        /// exactly one accessor per member when adding or removing members.
        /// </summary>
        protected class grv : __ne7baf3b98dccce047e0f745a, IMemberAccessor<MyObjectBuilder_Projector, MyObjectBuilder_CubeGrid> { }
        protected class grw : __nd0b93682ef029b9e024363b7, IMemberAccessor<MyObjectBuilder_Projector, List<MyObjectBuilder_CubeGrid>> { }
        /// <summary>
        /// This accessor and the next both close over Vector3I but derive from different bases. The
        /// value type alone therefore does not identify the member an accessor reaches, so match
        /// accessors by base, not by type.
        /// </summary>
        protected class grx : __ne9d2b672d1c5c2d1cbb23c21, IMemberAccessor<MyObjectBuilder_Projector, Vector3I> { }
        protected class gry : __nede03822124507ba4ae0defb, IMemberAccessor<MyObjectBuilder_Projector, Vector3I> { }
        protected class grz : __na75f83534774c90e317b40ba, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsa : __n8d589e5a2a786800dcc17f07, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsb : __n0efc28b408765ded12253536, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsc : __na75c29a464b575664b92ad52, IMemberAccessor<MyObjectBuilder_Projector, int> { }
        protected class gsd : __n1f40a3e04076fcc58cb29c6a, IMemberAccessor<MyObjectBuilder_Projector, int> { }
        protected class gse : __ndeb2b0abadb8fb4989ea7188, IMemberAccessor<MyObjectBuilder_Projector, int> { }
        protected class gsf : __n6b3b64a33bd0ac8ed79fcf2a, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsg : __nc3a8592c4ab0ecc841a9d1f5, IMemberAccessor<MyObjectBuilder_Projector, float> { }
        protected class gsh : __ndd075671d15e9bab18e52dcd, IMemberAccessor<MyObjectBuilder_Projector, List<MySerializedTextPanelData>> { }
        protected class gsi : __n581676e0ad1419e1c16e43fa, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsj : __nb8afb5101709c5f2021d0cf1, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        /// <summary>
        /// From here to the end of the list, the bases and value types repeat, in the same order,
        /// the full accessor list of MyObjectBuilder_StoreBlock. A change to one of these shared
        /// bases therefore reaches both builders at once.
        /// </summary>
        protected class gsk : __ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsl : __n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_Projector, List<MySerializedTextPanelData>> { }
        protected class gsm : __n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_Projector, string> { }
        protected class gsn : __n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gso : __ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsp : __nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsq : __n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gsr : __n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_Projector, int> { }
        protected class gss : __n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_Projector, bool> { }
        protected class gst : __nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_Projector, long> { }
        protected class gsu : __n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_Projector, string> { }
        protected class gsv : __n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_Projector, SerializableVector3I> { }
        protected class gsw : __ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_Projector, SerializableQuaternion> { }
        protected class gsx : __na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_Projector, float> { }
        protected class gsy : __n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_Projector, float> { }
        protected class gsz : __n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_Projector, SerializableBlockOrientation> { }
        protected class gta : __ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_Projector, MyObjectBuilder_Inventory> { }
        protected class gtb : __n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_Projector, SerializableVector3> { }
        protected class gtc : __nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_Projector, string> { }
        protected class gtd : __n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_Projector, MyObjectBuilder_ConstructionStockpile> { }
        protected class gte : __n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_Projector, long> { }
        protected class gtf : __nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_Projector, long> { }
        protected class gtg : __n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_Projector, MyOwnershipShareModeEnum> { }
        protected class gth : __n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_Projector, float> { }
        protected class gti : __n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_Projector, MySubBlockId[]> { }
        protected class gtj : __n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_Projector, int> { }
        /// <summary>
        /// The value type is a nullable struct, so the member behind this accessor can hold null as
        /// well as an id, and code reading through it must handle both cases.
        /// </summary>
        protected class gtk : __ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_Projector, SerializableDefinitionId?> { }
        protected class gtl : __na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_Projector, int> { }
        protected class gtm : __nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_Projector, float> { }
        protected class gtn : __ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_Projector, MyObjectBuilder_ComponentContainer> { }
        /// <summary>
        /// This base and three others further down are nested in MyObjectBuilder_Base and qualified
        /// with that name. The same four bases appear in the same relative order at the tail of
        /// every builder's accessor list in this namespace.
        /// </summary>
        protected class gto : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_Projector, MyStringHash> { }
        protected class gtp : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_Projector, string> { }
        protected class gtq : __n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_Projector, SerializableQuaternion> { }
        protected class gtr : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_Projector, MyStringHash> { }
        protected class gts : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_Projector, string> { }

        /// <summary>
        /// Because the activator is private, it cannot be named outside this class and is used
        /// through the two IActivator interfaces it implements. Both methods call the parameterless
        /// constructor, so every call yields a new, separate object with default field values, and
        /// nothing is cached or shared between calls.
        /// </summary>
        private class gtt : IActivator, IActivator<MyObjectBuilder_Projector>
        {
            /// <summary>
            /// Untyped route: the instance comes back as object, so callers must cast it to
            /// MyObjectBuilder_Projector.
            /// </summary>
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_Projector();
            }

            /// <summary>
            /// Typed route: same construction as the untyped method. Keep the two in step so both
            /// routes produce the same kind of instance.
            /// </summary>
            MyObjectBuilder_Projector IActivator<MyObjectBuilder_Projector>.CreateInstance()
            {
                return new MyObjectBuilder_Projector();
            }
        }
    }
}
