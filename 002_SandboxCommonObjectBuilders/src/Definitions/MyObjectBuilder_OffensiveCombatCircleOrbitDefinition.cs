/*
 * Circle-orbit combat settings: orbit distance limits and default, a default facing, a selection
 * id, a shooting angle and an update interval, each protobuf-tagged for serialization.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
  [ProtoContract]
  [MyObjectBuilderDefinition]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_OffensiveCombatCircleOrbitDefinition : MyObjectBuilder_ComponentDefinitionBase
  {
    /// <summary>
    /// Defaults to 0, so the default range is 0 to 2000 with 200 inside it.
    /// </summary>
    [ProtoMember(1)]
    public float MinimalCircleOrbitDistance;
    [ProtoMember(5)]
    public float MaximalCircleOrbitDistance = 2000f;
    [ProtoMember(6)]
    public float DefaultCircleOrbitDistance = 200f;
    [ProtoMember(8)]
    public Base6Directions.DirectionFlags DefaultFacing;
    [ProtoMember(11)]
    public long UniqueSelectionId = 1;
    [ProtoMember(14)]
    public float AngleAllowedToShoot = 10f;
    [ProtoMember(18)]
    public int UpdateInterval = 10;
  }
}
