/*
 * Declares a block object builder derived from MyObjectBuilder_AttachableTopBlockBase and marks it
 * for protobuf and for XML serialization through a pregenerated serializer assembly. The class
 * declares no data members of its own. Its nested accessor classes pair it with value types
 * through IMemberAccessor, and each one inherits its behaviour from a nested type of
 * MyObjectBuilder_CubeBlock or MyObjectBuilder_Base. A private activator gives blank instances to
 * callers that hold one of its interfaces.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
  /// <summary>
  /// MyObjectBuilderDefinition receives two null arguments, just as on the other builders.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_PistonTop : MyObjectBuilder_AttachableTopBlockBase
  {
    /// <summary>
    /// The body is empty, so the behaviour comes from the CubeBlock nested type. The type arguments
    /// tie the accessor to this class and to a long value.
    /// </summary>
    protected class OwnerAccessor : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_PistonTop, long>
    {
    }

    protected class NameAccessor : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_PistonTop, string>
    {
    }

    protected class MinAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_PistonTop, SerializableVector3I>
    {
    }

    protected class OrientationAccessor : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_PistonTop, SerializableQuaternion>
    {
    }

    protected class IntegrityPercentAccessor : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_PistonTop, float>
    {
    }

    protected class BuildPercentAccessor : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_PistonTop, float>
    {
    }

    /// <summary>
    /// The value is SerializableBlockOrientation, which is a different type from the
    /// SerializableQuaternion used by the Orientation and Rotation accessors.
    /// </summary>
    protected class BlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_PistonTop, SerializableBlockOrientation>
    {
    }

    protected class InventoryAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_PistonTop, MyObjectBuilder_Inventory>
    {
    }

    protected class PositionAccessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_PistonTop, SerializableVector3>
    {
    }

    protected class DisplayNameAccessor : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_PistonTop, string>
    {
    }

    protected class ConstructionStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_PistonTop, MyObjectBuilder_ConstructionStockpile>
    {
    }

    /// <summary>
    /// EntityId carries a long, the same value type as Owner and BlockOwner.
    /// </summary>
    protected class EntityIdAccessor : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_PistonTop, long>
    {
    }

    protected class BlockOwnerAccessor : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_PistonTop, long>
    {
    }

    protected class ShareWithAllUsersAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_PistonTop, MyOwnershipShareModeEnum>
    {
    }

    protected class MassAccessor : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_PistonTop, float>
    {
    }

    protected class SubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_PistonTop, MySubBlockId[]>
    {
    }

    protected class PersistentFlagsAccessor : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_PistonTop, int>
    {
    }

    /// <summary>
    /// The value is nullable, so an absent SerializableDefinitionId reads as null.
    /// </summary>
    protected class EditorMetadataAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_PistonTop, SerializableDefinitionId?>
    {
    }

    protected class GamePersistentFlagsAccessor : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_PistonTop, int>
    {
    }

    protected class BuiltByAccessor : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_PistonTop, float>
    {
    }

    protected class ComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_PistonTop, MyObjectBuilder_ComponentContainer>
    {
    }

    /// <summary>
    /// The last four accessors, apart from Rotation, reuse nested types of MyObjectBuilder_Base,
    /// and Id and TypeId carry MyStringHash values.
    /// </summary>
    protected class IdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_PistonTop, MyStringHash>
    {
    }

    protected class BaseNameAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_PistonTop, string>
    {
    }

    protected class RotationAccessor : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_PistonTop, SerializableQuaternion>
    {
    }

    protected class TypeIdAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_PistonTop, MyStringHash>
    {
    }

    protected class SubtypeNameAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_PistonTop, string>
    {
    }

    /// <summary>
    /// The activator is private and its methods are explicit interface implementations, so
    /// instances are created only through IActivator or
    /// IActivator&lt;MyObjectBuilder_PistonTop&gt;.
    /// </summary>
    private class PistonTopActor : IActivator, IActivator<MyObjectBuilder_PistonTop>
    {
      object IActivator.CreateInstance()
      {
        return new MyObjectBuilder_PistonTop();
      }

      /// <summary>
      /// The typed path returns a new, unpopulated builder on every call, with no cast needed.
      /// </summary>
      MyObjectBuilder_PistonTop IActivator<MyObjectBuilder_PistonTop>.CreateInstance()
      {
        return new MyObjectBuilder_PistonTop();
      }
    }
  }
}
