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
  /// Declares no fields of its own, so saved data holds only what MyObjectBuilder_FunctionalBlock
  /// defines; the protobuf contract and XML serializer assembly must both list this type.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_DefensiveCombatBlock : MyObjectBuilder_FunctionalBlock
  {
  }
}
