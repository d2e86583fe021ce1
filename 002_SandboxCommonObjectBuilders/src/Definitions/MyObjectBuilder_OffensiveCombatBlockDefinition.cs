/*
 * Extends the functional block definition with one serialized setting, an interval for updating
 * targets, which defaults to 30.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
  [ProtoContract]
  [MyObjectBuilderDefinition]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_OffensiveCombatBlockDefinition : MyObjectBuilder_FunctionalBlockDefinition
  {
    [ProtoMember(1)]
    public int UpdateTargetIntervalDefault = 30;
  }
}
