/*
 * Declares a block object builder derived from MyObjectBuilder_MechanicalConnectionBlock and marks
 * it for both protobuf and XML serialization. Nested accessor classes pair this class with a value
 * type through IMemberAccessor, and most of them inherit their behaviour from nested types of the
 * builders above it in the chain. A private activator creates blank instances through the
 * parameterless constructor, so the caller fills in any data after creation. None of these types
 * holds state of its own, and the code sets no order of calls.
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

namespace Sandbox.Common.ObjectBuilders
{
  /// <summary>
  /// ProtoContract opts the class into protobuf serialization, and XmlSerializerAssembly tells
  /// XmlSerializer to look in the named assembly of pregenerated serializers for this type.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_PistonBase : MyObjectBuilder_MechanicalConnectionBlock
  {
    /// <summary>
    /// Every accessor here has an empty body, so all of its behaviour comes from the inherited
    /// nested type. The interface's type arguments bind it to this class and to a value type, here
    /// bool. This first one reuses a nested type of MyObjectBuilder_FunctionalBlock, and later ones
    /// reuse types from the terminal block, cube block and base builders.
    /// </summary>
    protected class SendPlaySoundAccessor : MyObjectBuilder_FunctionalBlock.__ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_PistonBase, bool>
    {
    }

    /// <summary>
    /// The value type is a List of MySerializedTextPanelData, a reference type, so the value read
    /// can be null as well as empty.
    /// </summary>
    protected class UpdateTextureControlValueAccessor : MyObjectBuilder_FunctionalBlock.__n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_PistonBase, List<MySerializedTextPanelData>>
    {
    }

    /// <summary>
    /// The bases switch to nested types of MyObjectBuilder_TerminalBlock, starting with a
    /// string-valued accessor.
    /// </summary>
    protected class SetCustomNameFromDialogAccessor : MyObjectBuilder_TerminalBlock.__n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_PistonBase, string>
    {
    }

    protected class SendSetAsWorkingAccessor : MyObjectBuilder_TerminalBlock.__n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_PistonBase, bool>
    {
    }

    protected class SendRequestConnectAccessor : MyObjectBuilder_TerminalBlock.__ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_PistonBase, bool>
    {
    }

    protected class SendGetOwnershipMessageAccessor : MyObjectBuilder_TerminalBlock.__nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_PistonBase, bool>
    {
    }

    protected class SendChangeCustomNameAccessor : MyObjectBuilder_TerminalBlock.__n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_PistonBase, bool>
    {
    }

    /// <summary>
    /// This accessor carries an int, unlike the bool-valued accessors around it.
    /// </summary>
    protected class SendChangeMessageColorAccessor : MyObjectBuilder_TerminalBlock.__n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_PistonBase, int>
    {
    }

    protected class OnChangeMessageBackgroundAccessor : MyObjectBuilder_TerminalBlock.__n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_PistonBase, bool>
    {
    }

    /// <summary>
    /// From here on, the bases are nested types of MyObjectBuilder_CubeBlock. Owner, EntityId and
    /// BlockOwner all carry long values.
    /// </summary>
    protected class OwnerAccessor : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_PistonBase, long>
    {
    }

    protected class NameAccessor : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_PistonBase, string>
    {
    }

    protected class MinAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_PistonBase, SerializableVector3I>
    {
    }

    protected class OrientationAccessor : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_PistonBase, SerializableQuaternion>
    {
    }

    protected class IntegrityPercentAccessor : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_PistonBase, float>
    {
    }

    protected class BuildPercentAccessor : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_PistonBase, float>
    {
    }

    protected class BlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_PistonBase, SerializableBlockOrientation>
    {
    }

    protected class InventoryAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_PistonBase, MyObjectBuilder_Inventory>
    {
    }

    protected class PositionAccessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_PistonBase, SerializableVector3>
    {
    }

    protected class DisplayNameAccessor : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_PistonBase, string>
    {
    }

    protected class ConstructionStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_PistonBase, MyObjectBuilder_ConstructionStockpile>
    {
    }

    protected class EntityIdAccessor : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_PistonBase, long>
    {
    }

    protected class BlockOwnerAccessor : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_PistonBase, long>
    {
    }

    /// <summary>
    /// The value is the MyOwnershipShareModeEnum enum, not a bool, so the accessor deals with each
    /// enum member rather than a flag.
    /// </summary>
    protected class ShareWithAllUsersAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_PistonBase, MyOwnershipShareModeEnum>
    {
    }

    protected class MassAccessor : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_PistonBase, float>
    {
    }

    /// <summary>
    /// The value is an array of MySubBlockId, which can be null or have zero length.
    /// </summary>
    protected class SubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_PistonBase, MySubBlockId[]>
    {
    }

    protected class PersistentFlagsAccessor : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_PistonBase, int>
    {
    }

    /// <summary>
    /// The value is a nullable SerializableDefinitionId?, so a missing entry can be represented as
    /// null.
    /// </summary>
    protected class EditorMetadataAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_PistonBase, SerializableDefinitionId?>
    {
    }

    protected class GamePersistentFlagsAccessor : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_PistonBase, int>
    {
    }

    protected class BuiltByAccessor : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_PistonBase, float>
    {
    }

    protected class ComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_PistonBase, MyObjectBuilder_ComponentContainer>
    {
    }

    /// <summary>
    /// Id, BaseName, TypeId and SubtypeName reuse nested types of MyObjectBuilder_Base, and Id and
    /// TypeId carry MyStringHash values.
    /// </summary>
    protected class IdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_PistonBase, MyStringHash>
    {
    }

    protected class BaseNameAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_PistonBase, string>
    {
    }

    protected class RotationAccessor : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_PistonBase, SerializableQuaternion>
    {
    }

    protected class TypeIdAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_PistonBase, MyStringHash>
    {
    }

    protected class SubtypeNameAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_PistonBase, string>
    {
    }

    /// <summary>
    /// These seven public accessors have neither a base type nor a body. Four of them, eyj, eyk,
    /// eyn and eyo, carry nullable floats, eyl carries a bool, and eyi and eym carry plain floats.
    /// </summary>
    public class eyi : IMemberAccessor<MyObjectBuilder_PistonBase, float> { }
    public class eyj : IMemberAccessor<MyObjectBuilder_PistonBase, float?> { }
    public class eyk : IMemberAccessor<MyObjectBuilder_PistonBase, float?> { }
    public class eyl : IMemberAccessor<MyObjectBuilder_PistonBase, bool> { }
    public class eym : IMemberAccessor<MyObjectBuilder_PistonBase, float> { }
    public class eyn : IMemberAccessor<MyObjectBuilder_PistonBase, float?> { }
    public class eyo : IMemberAccessor<MyObjectBuilder_PistonBase, float?> { }

    /// <summary>
    /// Both CreateInstance methods are explicit interface implementations, so they can be reached
    /// only through an IActivator or IActivator&lt;MyObjectBuilder_PistonBase&gt; reference.
    /// </summary>
    private class PistonBaseActor : IActivator, IActivator<MyObjectBuilder_PistonBase>
    {
      /// <summary>
      /// The untyped path returns the new builder as object, which leaves the cast to the caller.
      /// </summary>
      object IActivator.CreateInstance()
      {
        return new MyObjectBuilder_PistonBase();
      }

      /// <summary>
      /// The typed path builds the object the same way and needs no cast. Each call returns a
      /// separate new instance, never a cached one.
      /// </summary>
      MyObjectBuilder_PistonBase IActivator<MyObjectBuilder_PistonBase>.CreateInstance()
      {
        return new MyObjectBuilder_PistonBase();
      }
    }
  }
}
