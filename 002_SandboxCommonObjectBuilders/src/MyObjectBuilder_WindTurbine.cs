/*
 * Describes the saved form of a wind turbine block that has no data of its own. The class is not
 * partial and declares no fields, so everything it saves comes from its base classes. For each
 * inherited member it declares an empty accessor class. That class takes its body from a nested
 * class of MyObjectBuilder_FunctionalBlock, MyObjectBuilder_TerminalBlock,
 * MyObjectBuilder_CubeBlock or MyObjectBuilder_Base, and closes IMemberAccessor over
 * MyObjectBuilder_WindTurbine and the member type. A private activator creates blank instances
 * through the implicit parameterless constructor.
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
    /// ProtoContract marks the class for protobuf-net. XmlSerializerAssembly tells XmlSerializer to
    /// use the named pregenerated serializer assembly. Since the class is not partial, any new
    /// saved field would go directly in this body, with its own accessor beside the others.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_WindTurbine : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// The first two accessors inherit from classes nested in MyObjectBuilder_FunctionalBlock.
        /// The second one's value type is generic, so List&lt;MySerializedTextPanelData&gt; is
        /// written out in full as the interface's second argument.
        /// </summary>
        protected class BlockEnabledByPlayerAccessor : MyObjectBuilder_FunctionalBlock.__ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_WindTurbine, bool>
        {
        }

        protected class SerializedTextPanelTextDataAccessor : MyObjectBuilder_FunctionalBlock.__n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_WindTurbine, List<MySerializedTextPanelData>>
        {
        }

        /// <summary>
        /// The next seven accessors inherit from classes nested in MyObjectBuilder_TerminalBlock.
        /// Of these, CustomNameAccessor is the only one using string, and ShowInInventoryAccessor
        /// is the only one using int; the rest use bool.
        /// </summary>
        protected class CustomNameAccessor : MyObjectBuilder_TerminalBlock.__n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_WindTurbine, string>
        {
        }

        protected class ShowInToolbarConfigAccessor : MyObjectBuilder_TerminalBlock.__n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_WindTurbine, bool>
        {
        }

        protected class ShowOnHudAccessor : MyObjectBuilder_TerminalBlock.__ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_WindTurbine, bool>
        {
        }

        protected class ShowInTerminalAccessor : MyObjectBuilder_TerminalBlock.__nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_WindTurbine, bool>
        {
        }

        protected class ShowInToolbarAccessor : MyObjectBuilder_TerminalBlock.__n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_WindTurbine, bool>
        {
        }

        protected class ShowInInventoryAccessor : MyObjectBuilder_TerminalBlock.__n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_WindTurbine, int>
        {
        }

        protected class ShowInInventoryFlagAccessor : MyObjectBuilder_TerminalBlock.__n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_WindTurbine, bool>
        {
        }

        /// <summary>
        /// From here the list repeats the cube block accessors that MyObjectBuilder_Wheel also
        /// declares, with the same bases and value types. Only the owner changes, to
        /// MyObjectBuilder_WindTurbine, so each builder declares its own copies.
        /// </summary>
        protected class InventoryAccessor : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_WindTurbine, long>
        {
        }

        protected class SettingsFileNameAccessor : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_WindTurbine, string>
        {
        }

        protected class MinAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_WindTurbine, SerializableVector3I>
        {
        }

        /// <summary>
        /// OrientationAccessor and RotationAccessor both use SerializableQuaternion. Their base
        /// classes are the only thing that tells them apart.
        /// </summary>
        protected class OrientationAccessor : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_WindTurbine, SerializableQuaternion>
        {
        }

        protected class ConstructionInventoryAccessor : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_WindTurbine, float>
        {
        }

        protected class BuildPercentAccessor : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_WindTurbine, float>
        {
        }

        protected class BlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_WindTurbine, SerializableBlockOrientation>
        {
        }

        protected class InventoryAggregateAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_WindTurbine, MyObjectBuilder_Inventory>
        {
        }

        protected class ForwardVectorAccessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_WindTurbine, SerializableVector3>
        {
        }

        protected class BlockBuiltByAccessor : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_WindTurbine, string>
        {
        }

        protected class ConstructionStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_WindTurbine, MyObjectBuilder_ConstructionStockpile>
        {
        }

        protected class EntityIdAccessor : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_WindTurbine, long>
        {
        }

        protected class BuiltByAccessor : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_WindTurbine, long>
        {
        }

        protected class OwnershipModeAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_WindTurbine, MyOwnershipShareModeEnum>
        {
        }

        protected class IntegrityAccessor : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_WindTurbine, float>
        {
        }

        /// <summary>
        /// The element type MySubBlockId is nested in MyObjectBuilder_CubeBlock and is named
        /// through it even inside this class.
        /// </summary>
        protected class SubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_WindTurbine, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }

        protected class ColorMaskHsvAccessor : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_WindTurbine, int>
        {
        }

        /// <summary>
        /// This is the only accessor here whose value type is nullable: SerializableDefinitionId?.
        /// </summary>
        protected class SkinSubtypeIdAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_WindTurbine, SerializableDefinitionId?>
        {
        }

        protected class OwnerAccessor : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_WindTurbine, int>
        {
        }

        protected class MaxAccessor : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_WindTurbine, float>
        {
        }

        protected class ComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_WindTurbine, MyObjectBuilder_ComponentContainer>
        {
        }

        /// <summary>
        /// SubtypeNameHash, SubtypeName, Id and Name take their bases from MyObjectBuilder_Base.
        /// RotationAccessor, placed between them, uses a CubeBlock base. The order of nested class
        /// declarations has no effect on behavior.
        /// </summary>
        protected class SubtypeNameHashAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_WindTurbine, MyStringHash>
        {
        }

        protected class SubtypeNameAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_WindTurbine, string>
        {
        }

        protected class RotationAccessor : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_WindTurbine, SerializableQuaternion>
        {
        }

        protected class IdAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_WindTurbine, MyStringHash>
        {
        }

        protected class NameAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_WindTurbine, string>
        {
        }

        /// <summary>
        /// This private activator is reachable only through its two interfaces. It relies on the
        /// implicit parameterless constructor, because the class declares none.
        /// </summary>
        private class WindTurbineActivator : IActivator, IActivator<MyObjectBuilder_WindTurbine>
        {
            /// <summary>
            /// Returns a new builder typed as object, for callers that know only IActivator.
            /// </summary>
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_WindTurbine();
            }

            /// <summary>
            /// This typed variant serves IActivator&lt;MyObjectBuilder_WindTurbine&gt;. Like the
            /// untyped one, it allocates a new instance on every call, so each returned builder
            /// holds only what its constructors and field initializers set.
            /// </summary>
            MyObjectBuilder_WindTurbine IActivator<MyObjectBuilder_WindTurbine>.CreateInstance()
            {
                return new MyObjectBuilder_WindTurbine();
            }
        }
    }
}
