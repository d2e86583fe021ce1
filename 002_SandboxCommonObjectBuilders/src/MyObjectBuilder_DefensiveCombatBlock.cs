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
  using VRage.Game.ObjectBuilders.AI;

  /// <summary>
  /// Saves its toolbar and its flee, evasion and target settings beside what MyObjectBuilder_FunctionalBlock
  /// defines; the protobuf contract and XML serializer assembly must both list this type.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_DefensiveCombatBlock : MyObjectBuilder_FunctionalBlock
  {
    [ProtoMember(1)]
    public MyObjectBuilder_Toolbar Toolbar;
    [ProtoMember(3)]
    public float FleeDistance;
    [ProtoMember(5)]
    public bool EvasiveManeuvers;
    [ProtoMember(7)]
    public float EvasiveManeuverAngle;
    [ProtoMember(9)]
    public float EvasiveManeuverIntervalRange;
    [ProtoMember(11)]
    public FleeMode FleeMode;
    [ProtoMember(13)]
    public bool? PrevToolbarState;
    [ProtoMember(15)]
    public Vector3D CustomFleeCoordinates;
    [ProtoMember(17)]
    public bool UseCustomFleeCoordinates;
    [ProtoMember(19)]
    public FleeTrigger FleeTrigger;
    [ProtoMember(21)]
    public long SelectedBeaconEntityId;
    [ProtoMember(23)]
    public GpsInfo? SelectedGpsHashNew;
    [ProtoMember(25)]
    public int? SelectedGpsHash;
    [ProtoMember(27)]
    public float WaypointZoneSize;
    [ProtoMember(29)]
    public MyObjectBuilder_AutopilotWaypoint FleeWaypoint;
    [ProtoMember(31)]
    public bool LockTarget;
    [ProtoMember(33)]
    public bool CanTargetCharacters;
    [ProtoMember(35)]
    public Vector3D? LastKnownEnemyPosition;
    [ProtoMember(37)]
    public float FleeMinHeightOnPlanets = -1;
  }

  /// <summary>What makes the defensive combat block flee.</summary>
  public enum FleeTrigger
  {
    Never,
    Always,
    WhenTakingDamage,
    WhenTargetLocked,
  }

  /// <summary>Where the defensive combat block flees to.</summary>
  public enum FleeMode
  {
    AwayFromTarget,
    ToGPSOrBeacon,
  }
}
