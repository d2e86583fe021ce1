/*
 * Declares an empty builder type for a session component, deriving from
 * MyObjectBuilder_SessionComponent and adding no fields.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
  [ProtoContract(UseProtoMembersOnly = true)]
  [MyObjectBuilderDefinition]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_MyIGCSystemSessionComponent : MyObjectBuilder_SessionComponent
  {
  }
}
