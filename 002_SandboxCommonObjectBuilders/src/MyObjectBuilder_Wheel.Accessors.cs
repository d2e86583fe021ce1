/*
 * Gives the serialization layer one small class for each saved member of MyObjectBuilder_Wheel,
 * plus a factory for blank instances. Each accessor is an empty nested class. It inherits its
 * whole body from a matching nested class on MyObjectBuilder_CubeBlock or MyObjectBuilder_Base.
 * Its only addition is the IMemberAccessor interface, closed over MyObjectBuilder_Wheel and the
 * member's value type. The activator builds instances with a parameterless constructor, so the
 * other part of this partial class must keep one available.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Wheel's one member, YieldLastComponent, stands in MyObjectBuilder_Wheel.cs; beside it, it saves the cube
    /// block data it inherits. Any field added here needs matching serializer attributes and its
    /// own accessor class like those below.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public partial class MyObjectBuilder_Wheel : MyObjectBuilder_CubeBlock
    {
        /// <summary>
        /// The body is empty, so any behavior comes from the inherited CubeBlock class. The
        /// interface only fixes the owner as MyObjectBuilder_Wheel and the value type as long. The
        /// other accessors below follow the same pattern.
        /// </summary>
        protected class InventoryAccessor : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_Wheel, long>
        {
        }

        protected class SettingsFileNameAccessor : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_Wheel, string>
        {
        }

        protected class MinAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_Wheel, SerializableVector3I>
        {
        }

        /// <summary>
        /// OrientationAccessor and RotationAccessor share the SerializableQuaternion value type.
        /// Only their base classes set them apart, so each must keep the base it has.
        /// </summary>
        protected class OrientationAccessor : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_Wheel, SerializableQuaternion>
        {
        }

        protected class ConstructionInventoryAccessor : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_Wheel, float>
        {
        }

        protected class BuildPercentAccessor : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_Wheel, float>
        {
        }

        protected class BlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_Wheel, SerializableBlockOrientation>
        {
        }

        protected class InventoryAggregateAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_Wheel, MyObjectBuilder_Inventory>
        {
        }

        protected class ForwardVectorAccessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_Wheel, SerializableVector3>
        {
        }

        protected class BlockBuiltByAccessor : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_Wheel, string>
        {
        }

        protected class ConstructionStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_Wheel, MyObjectBuilder_ConstructionStockpile>
        {
        }

        protected class EntityIdAccessor : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_Wheel, long>
        {
        }

        protected class BuiltByAccessor : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_Wheel, long>
        {
        }

        protected class OwnershipModeAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_Wheel, MyOwnershipShareModeEnum>
        {
        }

        protected class IntegrityAccessor : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_Wheel, float>
        {
        }

        /// <summary>
        /// The array's element type is nested in MyObjectBuilder_CubeBlock, so it is named through
        /// that class here as well.
        /// </summary>
        protected class SubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_Wheel, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }

        protected class ColorMaskHsvAccessor : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_Wheel, int>
        {
        }

        protected class SkinSubtypeIdAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_Wheel, SerializableDefinitionId?>
        {
        }

        protected class OwnerAccessor : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_Wheel, int>
        {
        }

        protected class MaxAccessor : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_Wheel, float>
        {
        }

        protected class ComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_Wheel, MyObjectBuilder_ComponentContainer>
        {
        }

        /// <summary>
        /// From here on, some bases are nested in MyObjectBuilder_Base rather than
        /// MyObjectBuilder_CubeBlock. The interface still names MyObjectBuilder_Wheel as the owner.
        /// </summary>
        protected class SubtypeNameHashAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_Wheel, MyStringHash>
        {
        }

        protected class SubtypeNameAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_Wheel, string>
        {
        }

        protected class RotationAccessor : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_Wheel, SerializableQuaternion>
        {
        }

        /// <summary>
        /// IdAccessor and SubtypeNameHashAccessor both carry MyStringHash values. As with the
        /// quaternion pair, only their base classes differ.
        /// </summary>
        protected class IdAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_Wheel, MyStringHash>
        {
        }

        protected class NameAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_Wheel, string>
        {
        }

        /// <summary>
        /// Because it is private, code outside MyObjectBuilder_Wheel reaches it only through
        /// IActivator or IActivator&lt;MyObjectBuilder_Wheel&gt;. Both methods are explicit
        /// interface implementations, so neither can be called on the activator type directly.
        /// </summary>
        private class WheelActivator : IActivator, IActivator<MyObjectBuilder_Wheel>
        {
            /// <summary>
            /// This untyped path returns the new builder as object. Callers that hold only
            /// IActivator must cast the result.
            /// </summary>
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_Wheel();
            }

            /// <summary>
            /// This typed path does the same construction without needing a cast. Each call on
            /// either path allocates a separate instance, so no two callers share a builder.
            /// </summary>
            MyObjectBuilder_Wheel IActivator<MyObjectBuilder_Wheel>.CreateInstance()
            {
                return new MyObjectBuilder_Wheel();
            }
        }
    }
}
