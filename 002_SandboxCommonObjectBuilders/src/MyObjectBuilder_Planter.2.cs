/*
 * Declares an object builder derived directly from MyObjectBuilder_CubeBlock and marks it for
 * protobuf and for XML serialization through a pregenerated serializer assembly. The class body
 * holds only nested types: empty accessor classes that bind this class to value types through
 * IMemberAccessor, and a private activator that returns fresh instances. Nothing here stores state
 * or needs calls in a set order.
 */
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;
using System.Xml.Serialization;
using VRage;
using VRage.Game.ObjectBuilders.ComponentSystem;
using ProtoBuf;

namespace Sandbox.Common.ObjectBuilders
{
  /// <summary>
  /// The builder-definition attribute is written fully qualified, which resolves to the type in
  /// VRage.ObjectBuilders. The order of the attributes has no effect.
  /// </summary>
  [VRage.ObjectBuilders.MyObjectBuilderDefinition(null, null)]
  [ProtoContract]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_Planter : MyObjectBuilder_CubeBlock
  {
    /// <summary>
    /// The body is empty, so the behaviour comes from the CubeBlock nested type. The type arguments
    /// bind this accessor to the planter builder and to a long value.
    /// </summary>
    protected class OwnerAccessor : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_Planter, long>
    {
    }

    protected class NameAccessor : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_Planter, string>
    {
    }

    protected class MinAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_Planter, SerializableVector3I>
    {
    }

    protected class OrientationAccessor : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_Planter, SerializableQuaternion>
    {
    }

    protected class IntegrityPercentAccessor : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_Planter, float>
    {
    }

    protected class BuildPercentAccessor : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_Planter, float>
    {
    }

    protected class BlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_Planter, SerializableBlockOrientation>
    {
    }

    /// <summary>
    /// The value is the reference type MyObjectBuilder_Inventory, so the value read can be null.
    /// </summary>
    protected class InventoryAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_Planter, MyObjectBuilder_Inventory>
    {
    }

    protected class PositionAccessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_Planter, SerializableVector3>
    {
    }

    protected class DisplayNameAccessor : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_Planter, string>
    {
    }

    protected class ConstructionStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_Planter, MyObjectBuilder_ConstructionStockpile>
    {
    }

    protected class EntityIdAccessor : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_Planter, long>
    {
    }

    protected class BlockOwnerAccessor : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_Planter, long>
    {
    }

    protected class ShareWithAllUsersAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_Planter, MyOwnershipShareModeEnum>
    {
    }

    /// <summary>
    /// Mass, IntegrityPercent and BuildPercent all carry float values.
    /// </summary>
    protected class MassAccessor : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_Planter, float>
    {
    }

    protected class SubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_Planter, MySubBlockId[]>
    {
    }

    protected class PersistentFlagsAccessor : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_Planter, int>
    {
    }

    protected class EditorMetadataAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_Planter, SerializableDefinitionId?>
    {
    }

    protected class GamePersistentFlagsAccessor : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_Planter, int>
    {
    }

    /// <summary>
    /// BuiltBy is typed as float here, while the Owner and BlockOwner accessors carry long values.
    /// </summary>
    protected class BuiltByAccessor : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_Planter, float>
    {
    }

    protected class ComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_Planter, MyObjectBuilder_ComponentContainer>
    {
    }

    /// <summary>
    /// Id, BaseName, TypeId and SubtypeName reuse nested types of MyObjectBuilder_Base rather than
    /// MyObjectBuilder_CubeBlock.
    /// </summary>
    protected class IdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_Planter, MyStringHash>
    {
    }

    protected class BaseNameAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_Planter, string>
    {
    }

    protected class RotationAccessor : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_Planter, SerializableQuaternion>
    {
    }

    protected class TypeIdAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_Planter, MyStringHash>
    {
    }

    protected class SubtypeNameAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_Planter, string>
    {
    }

    /// <summary>
    /// The activator is private and its methods are explicit interface implementations, so callers
    /// reach it only through IActivator or IActivator&lt;MyObjectBuilder_Planter&gt;.
    /// </summary>
    private class PlanterActor : IActivator, IActivator<MyObjectBuilder_Planter>
    {
      object IActivator.CreateInstance()
      {
        return new MyObjectBuilder_Planter();
      }

      /// <summary>
      /// The typed path returns a new MyObjectBuilder_Planter without a cast, and each call creates
      /// a separate instance.
      /// </summary>
      MyObjectBuilder_Planter IActivator<MyObjectBuilder_Planter>.CreateInstance()
      {
        return new MyObjectBuilder_Planter();
      }
    }
  }
}
