/*
 * Intercept combat settings: default guidance, a collision-avoidance override flag, a selection id
 * and an update interval.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Game.ModAPI.Ingame;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
  [ProtoContract]
  [MyObjectBuilderDefinition]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_OffensiveCombatInterceptDefinition : MyObjectBuilder_ComponentDefinitionBase
  {
    [ProtoMember(1)]
    public GuidanceType DefaultGuidance;
    [ProtoMember(3)]
    public bool DefaultOverrideCollisionAvoidance = true;
    /// <summary>
    /// Declared as int here, while the orbit and hit-and-run definitions use long for this id.
    /// </summary>
    [ProtoMember(5)]
    public int UniqueSelectionId = 4;
    [ProtoMember(13)]
    public int UpdateInterval = 20;
  }
}
