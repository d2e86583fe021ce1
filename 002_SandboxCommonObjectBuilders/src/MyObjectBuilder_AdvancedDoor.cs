/*
 * Defines the saved-data shape of an advanced door block as a subclass of
 * MyObjectBuilder_DoorBase. It adds no fields of its own, so all of its state comes from the
 * ancestor builders. Each nested accessor class pairs a nested type from an ancestor builder with
 * IMemberAccessor<MyObjectBuilder_AdvancedDoor, T>, which gives each inherited member an access
 * point typed to this concrete class. InstanceActivator lets code that holds only an IActivator
 * create empty instances, through either the untyped or the typed interface.
 */
#region Using Directives

using ProtoBuf;
using Sandbox.ObjectBuilders;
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
    /// XmlSerializerAssembly makes XmlSerializer look for pre-generated serialization code in the
    /// named assembly instead of emitting it at runtime, and ProtoContract marks the type for
    /// protobuf-net. Because this class declares no members, both serializers handle only what it
    /// inherits from MyObjectBuilder_DoorBase.
    /// </summary>
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [ProtoContract]
    public class MyObjectBuilder_AdvancedDoor : MyObjectBuilder_DoorBase
    {

        /// <summary>
        /// Every accessor body is empty, so all behaviour comes from the ancestor's nested base
        /// type. The class only fixes the owner type argument to MyObjectBuilder_AdvancedDoor and
        /// the value type in the second argument. That second argument is paired with the inherited
        /// base type, so changing one means checking the other.
        /// </summary>
        protected class IsWorkingAccessor : MyObjectBuilder_FunctionalBlock.__ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_AdvancedDoor, bool> { }
        protected class TextPanelsAccessor : MyObjectBuilder_FunctionalBlock.__n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_AdvancedDoor, System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData>> { }
        protected class CustomNameAccessor : MyObjectBuilder_TerminalBlock.__n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_AdvancedDoor, string> { }
        protected class ShowInTerminalAccessor : MyObjectBuilder_TerminalBlock.__n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_AdvancedDoor, bool> { }
        protected class ShowInToolbarConfigAccessor : MyObjectBuilder_TerminalBlock.__ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_AdvancedDoor, bool> { }
        protected class ShowInInventoryAccessor : MyObjectBuilder_TerminalBlock.__nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_AdvancedDoor, bool> { }
        protected class ShowOnHUDAccessor : MyObjectBuilder_TerminalBlock.__n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_AdvancedDoor, bool> { }
        protected class ForceDamageSkinAccessor : MyObjectBuilder_TerminalBlock.__n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_AdvancedDoor, int> { }
        protected class PublicAccessor : MyObjectBuilder_TerminalBlock.__n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_AdvancedDoor, bool> { }
        protected class EntityIdAccessor : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_AdvancedDoor, long> { }
        protected class NameAccessor : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_AdvancedDoor, string> { }
        protected class MinAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_AdvancedDoor, SerializableVector3I> { }
        protected class BlockOrientationAccessor : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_AdvancedDoor, SerializableQuaternion> { }
        protected class ColorMaskHSVAccessor : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_AdvancedDoor, float> { }
        protected class SkinSubtypeIdAccessor : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_AdvancedDoor, float> { }
        protected class BlockOrientationSetterAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.Game.SerializableBlockOrientation> { }
        protected class InventoryAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.Game.MyObjectBuilder_Inventory> { }
        protected class ColorMaskAccessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_AdvancedDoor, SerializableVector3> { }
        protected class OwnerAccessor : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_AdvancedDoor, string> { }
        protected class ConstructionStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.Game.MyObjectBuilder_ConstructionStockpile> { }
        protected class BuiltByAccessor : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_AdvancedDoor, long> { }
        protected class CreatorIdAccessor : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_AdvancedDoor, long> { }
        protected class ShareModeAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.Game.MyOwnershipShareModeEnum> { }
        protected class DeformationRatioAccessor : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_AdvancedDoor, float> { }
        protected class SubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.Game.MyObjectBuilder_CubeBlock.MySubBlockId[]> { }
        protected class ForceBlockDestructibleAccessor : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_AdvancedDoor, int> { }
        protected class ColorMaskHSVSetterAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.ObjectBuilders.SerializableDefinitionId?> { }
        protected class VisibleInOtherSectorsAccessor : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_AdvancedDoor, int> { }
        protected class BuildPercentAccessor : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_AdvancedDoor, float> { }
        protected class ComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_AdvancedDoor, VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentContainer> { }
        /// <summary>
        /// These bases come from MyObjectBuilder_Base, at the root of the chain. The same four base
        /// types appear in every builder in this set, so they cover members shared by all of them.
        /// </summary>
        protected class TypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_AdvancedDoor, MyStringHash> { }
        protected class SubTypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_AdvancedDoor, string> { }
        protected class BlockOrientationGetterAccessor : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_AdvancedDoor, SerializableQuaternion> { }
        protected class TempStringIdSetterAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_AdvancedDoor, MyStringHash> { }
        protected class TempStringIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_AdvancedDoor, string> { }

        /// <summary>
        /// Being private and nested, this class can only be used through its IActivator interfaces.
        /// With it, a caller can create builders without naming the concrete class at compile time.
        /// </summary>
        private class InstanceActivator : IActivator, IActivator<MyObjectBuilder_AdvancedDoor>
        {
            /// <summary>
            /// This is the untyped path for callers that hold only IActivator. Each call constructs
            /// a new, default-initialized builder rather than handing back a shared one.
            /// </summary>
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_AdvancedDoor();
            }

            /// <summary>
            /// This is the typed path: it gives the same result as the untyped one, but callers
            /// need no cast. Both methods must construct the same class, or callers going through
            /// different interfaces would get different types.
            /// </summary>
            MyObjectBuilder_AdvancedDoor IActivator<MyObjectBuilder_AdvancedDoor>.CreateInstance()
            {
                return new MyObjectBuilder_AdvancedDoor();
            }
        }

    }
}
