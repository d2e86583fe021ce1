/*
 * Defines the shared base for door builders, deriving from MyObjectBuilder_FunctionalBlock without
 * adding any fields.
 */
namespace Sandbox.Common.ObjectBuilders
{
  using ProtoBuf;
  using System.Xml.Serialization;
  using VRage;
  using Sandbox.Common.ObjectBuilders;
  using VRage.ObjectBuilders;
  using VRageMath;
  using VRage.Network;
  using VRage.Library.Collections;
  using VRage.Game;

  /// <summary>
  /// XmlSerializerAssembly makes XmlSerializer load prebuilt serializers from the named assembly
  /// instead of generating them at runtime.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_DoorBase : MyObjectBuilder_FunctionalBlock
  {
  }
}
