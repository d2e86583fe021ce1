/*
 * Declares a member-less builder type for a component; its serialized state comes entirely from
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
  public class MyObjectBuilder_OffensiveCombatCircleOrbit : MyObjectBuilder_ComponentBase
  {
  }
}
