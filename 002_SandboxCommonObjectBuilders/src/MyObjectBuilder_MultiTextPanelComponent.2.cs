/*
 * Declares a serializable builder type with no members of its own; everything it holds comes from
 * MyObjectBuilder_ComponentBase.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
  /// <summary>
  /// Protobuf serializes only members marked ProtoMember, and this class declares none.
  /// </summary>
  [ProtoContract(UseProtoMembersOnly = true)]
  [MyObjectBuilderDefinition]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_MultiTextPanelComponent : MyObjectBuilder_ComponentBase
  {
  }
}
