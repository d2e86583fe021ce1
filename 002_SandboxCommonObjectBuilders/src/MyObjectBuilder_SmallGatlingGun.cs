/*
 * Describes the saved and replicated state of the small gatling gun, which declares no fields of
 * its own. The nested accessor classes restate inherited member accessors from
 * MyObjectBuilder_FunctionalBlock, MyObjectBuilder_TerminalBlock, MyObjectBuilder_CubeBlock and
 * MyObjectBuilder_Base with this class as owner type. VRage.Network can therefore reach each
 * member through an accessor typed to MyObjectBuilder_SmallGatlingGun. InstanceActivator creates
 * blank instances through the untyped or typed IActivator interface.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// protobuf-net picks the class up through [ProtoContract]. XmlSerializerAssembly sends
    /// XmlSerializer to the named prebuilt serializer assembly instead of a serializer generated at
    /// run time.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SmallGatlingGun : MyObjectBuilder_UserControllableGun
    {
        /// <summary>
        /// Accessors here extend nested classes of four bases. The functional block and terminal
        /// block groups are what set this list apart from the signal light's, whose base is
        /// MyObjectBuilder_CubeBlock directly.
        /// </summary>
        protected new class FunctionalBlockBoolAccessor : MyObjectBuilder_FunctionalBlock.__ne9af47dcae5420606c4d7918, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Boolean>
        {
        }
        /// <summary>
        /// The value type is a List of MySerializedTextPanelData, a reference type, so the member
        /// it reaches can be null or empty.
        /// </summary>
        protected new class FunctionalBlockTextPanelsAccessor : MyObjectBuilder_FunctionalBlock.__n717fab2ee49c93c993503bb3, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, List<VRage.Game.ObjectBuilders.MySerializedTextPanelData>>
        {
        }
        /// <summary>
        /// The terminal block members covered are one string, five bools and one int. The numbered
        /// suffixes only keep names distinct, and each accessor's member is fixed by its base
        /// class.
        /// </summary>
        protected new class TerminalBlockStringAccessor : MyObjectBuilder_TerminalBlock.__n2d9cc619c53fdcb7a0a27690, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, string>
        {
        }
        protected new class TerminalBlockBoolAccessor1 : MyObjectBuilder_TerminalBlock.__n1d7e8b4ca6b854a1e14f651c, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Boolean>
        {
        }
        protected new class TerminalBlockBoolAccessor2 : MyObjectBuilder_TerminalBlock.__ne9effd29f84e535728fc50b7, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Boolean>
        {
        }
        protected new class TerminalBlockBoolAccessor3 : MyObjectBuilder_TerminalBlock.__nff7c93b3d27992c7f4a23a9f, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Boolean>
        {
        }
        protected new class TerminalBlockBoolAccessor4 : MyObjectBuilder_TerminalBlock.__n259a17dce38aa56e5705127c, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Boolean>
        {
        }
        protected new class TerminalBlockIntAccessor : MyObjectBuilder_TerminalBlock.__n05d7417537dff60055fa29ae, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Int32>
        {
        }
        protected new class TerminalBlockBoolAccessor5 : MyObjectBuilder_TerminalBlock.__n85c3c3ec061d746d66f9e8b2, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Boolean>
        {
        }
        /// <summary>
        /// From here on, each cube block and base accessor has the same name and base class as in
        /// the signal light builder. System.Int64, System.String and System.Single are the same
        /// types as long, string and float, so only the spelling differs.
        /// </summary>
        protected new class CubeBlockLongAccessor1 : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Int64>
        {
        }
        protected new class CubeBlockStringAccessor1 : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.String>
        {
        }
        protected new class CubeBlockVector3IAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.SerializableVector3I>
        {
        }
        protected new class CubeBlockQuaternionAccessor1 : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.SerializableQuaternion>
        {
        }
        protected new class CubeBlockFloatAccessor1 : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Single>
        {
        }
        protected new class CubeBlockFloatAccessor2 : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Single>
        {
        }
        protected new class CubeBlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.Game.SerializableBlockOrientation>
        {
        }
        /// <summary>
        /// The inventory and stockpile accessors carry whole builders, MyObjectBuilder_Inventory
        /// and MyObjectBuilder_ConstructionStockpile, as their values. These members therefore nest
        /// further builders inside this one.
        /// </summary>
        protected new class CubeBlockInventoryAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, MyObjectBuilder_Inventory>
        {
        }
        protected new class CubeBlockVector3Accessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.SerializableVector3>
        {
        }
        protected new class CubeBlockStringAccessor2 : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, string>
        {
        }
        protected new class CubeBlockStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, MyObjectBuilder_ConstructionStockpile>
        {
        }
        protected new class CubeBlockLongAccessor2 : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, long>
        {
        }
        protected new class CubeBlockLongAccessor3 : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, long>
        {
        }
        protected new class CubeBlockShareModeAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.Game.MyOwnershipShareModeEnum>
        {
        }
        protected new class CubeBlockFloatAccessor3 : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Single>
        {
        }
        /// <summary>
        /// The value is an array of MyObjectBuilder_CubeBlock.MySubBlockId, which may be null or
        /// hold any number of entries.
        /// </summary>
        protected new class CubeBlockSubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }
        protected new class CubeBlockIntAccessor1 : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Int32>
        {
        }
        /// <summary>
        /// SerializableDefinitionId? lets the member this accessor reaches be null.
        /// </summary>
        protected new class CubeBlockDefinitionIdAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, SerializableDefinitionId?>
        {
        }
        protected new class CubeBlockIntAccessor2 : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Int32>
        {
        }
        protected new class CubeBlockFloatAccessor4 : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, System.Single>
        {
        }
        protected new class CubeBlockComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, MyObjectBuilder_ComponentContainer>
        {
        }
        /// <summary>
        /// The MyObjectBuilder_Base accessors, interleaved with the cube block's second quaternion
        /// accessor, repeat in every builder in these files with only the owner type changed.
        /// </summary>
        protected new class BaseStringHashAccessor1 : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor1 : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, string>
        {
        }
        protected new class CubeBlockQuaternionAccessor2 : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.SerializableQuaternion>
        {
        }
        protected new class BaseStringHashAccessor2 : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor2 : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_SmallGatlingGun, string>
        {
        }

        /// <summary>
        /// Being explicit interface members, the two CreateInstance methods can be called only
        /// through an IActivator or IActivator&lt;MyObjectBuilder_SmallGatlingGun&gt; reference.
        /// Each call builds a new, separate object with default field values.
        /// </summary>
        class InstanceActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_SmallGatlingGun>
        {
            /// <summary>
            /// Returns object, so the caller casts, but the run-time type is still
            /// MyObjectBuilder_SmallGatlingGun.
            /// </summary>
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SmallGatlingGun();
            }

            MyObjectBuilder_SmallGatlingGun VRage.Network.IActivator<MyObjectBuilder_SmallGatlingGun>.CreateInstance()
            {
                return new MyObjectBuilder_SmallGatlingGun();
            }
        }

    }
}
