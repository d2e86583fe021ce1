/*
 * Declares a serializable builder type with no members of its own, inheriting everything from
 * MyObjectBuilder_ComponentBase.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
  [ProtoContract(UseProtoMembersOnly = true)]
  [MyObjectBuilderDefinition]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_NewSolarGameLogicComponent : MyObjectBuilder_ComponentBase
  {
  }
}
