/*
 * Hit-and-run combat settings, giving minimum, maximum and default values for break-off distance,
 * retreat distance, retreat timeout and retreat angle, plus a selection id, shooting angle and
 * update interval.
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
  public class MyObjectBuilder_OffensiveCombatHitAndRunDefinition : MyObjectBuilder_ComponentDefinitionBase
  {
    [ProtoMember(1)]
    public float MinBreakOffDistance = 50f;
    [ProtoMember(4)]
    public float MaxBreakOffDistance = 1990f;
    [ProtoMember(7)]
    public float DefaultBreakOffDistance = 250f;
    [ProtoMember(10)]
    public float MinRetreatDistance = 60f;
    [ProtoMember(13)]
    public float MaxRetreatDistance = 2000f;
    [ProtoMember(16)]
    public float DefaultRetreatDistance = 1500f;
    [ProtoMember(19)]
    public float MinRetreatTimeout = 1f;
    [ProtoMember(22)]
    public float MaxRetreatTimeout = 30f;
    /// <summary>
    /// The default timeout equals the 30 maximum rather than lying inside the range.
    /// </summary>
    [ProtoMember(25)]
    public float DefaultRetreatTimeout = 30f;
    [ProtoMember(28)]
    public float MinRetreatAngle;
    [ProtoMember(31)]
    public float MaxRetreatAngle = 180f;
    [ProtoMember(34)]
    public float DefaultRetreatAngle = 120f;
    [ProtoMember(37)]
    public long UniqueSelectionId = 3;
    [ProtoMember(40)]
    public float AngleAllowedToShoot = 10f;
    [ProtoMember(43)]
    public int UpdateInterval = 20;
    /// <summary>
    /// With the defaults, the retreat limits sit exactly this far above the break-off limits: 60 -
    /// 50 = 10 and 2000 - 1990 = 10.
    /// </summary>
    [ProtoMember(46)]
    public int RetreatDistanceToBreakOffDistanceDifference = 10;
  }
}
