/*
 * Holds the saved autopilot state for serialization through protobuf member numbers and the XML
 * serializer assembly named in its attribute. The constructor starts Waypoints, Coords and Names
 * as empty lists. Remap passes a remap helper to the toolbar and to each waypoint; the other
 * fields are plain values that are not remapped.
 */
using ProtoBuf;
using System.Collections.Generic;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRageMath;
using System.Xml.Serialization;
using VRage;
using VRage.Serialization;
using System.ComponentModel;
using VRage.ModAPI;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition, ProtoContract, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_AutopilotComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Protobuf reads and writes fields by these member numbers, not by their order in the
        /// class, so changing a number breaks reading data saved earlier.
        /// </summary>
        [ProtoMember(1)]
        public bool AutoPilotEnabled = false;

        /// <summary>
        /// Starts at -1, which comes before every valid list index.
        /// </summary>
        [ProtoMember(7)]
        public int CurrentWaypointIndex = -1;

        [ProtoMember(10), Serialize(MyObjectFlags.Nullable), DynamicNullableObjectBuilderItem(false)]
        [XmlArrayItem("MyObjectBuilder_AutopilotWaypoint", Type = typeof(MyAbstractXmlSerializer<MyObjectBuilder_AutopilotWaypoint>))]
        public List<MyObjectBuilder_AutopilotWaypoint> Waypoints;

        [ProtoMember(16)]
        public bool CollisionAvoidance = true;

        [ProtoMember(19)]
        public byte Direction;

        /// <summary>
        /// Because DefaultValue matches the initializer, the XML serializer omits this field when
        /// it equals 10.
        /// </summary>
        [ProtoMember(21), DefaultValue(DEFAULT_AUTOPILOT_SPEED_LIMIT)]
        public float AutopilotSpeedLimit = DEFAULT_AUTOPILOT_SPEED_LIMIT;

        [ProtoMember(24)]
        public bool WaitForFreeWay;

        /// <summary>
        /// The constant is declared after the field that uses it, which C# allows.
        /// </summary>
        public const float DEFAULT_AUTOPILOT_SPEED_LIMIT = 10;
        public const float AUTOPILOT_MAX_SPEED = 100;

        [ProtoMember(27)]
        public float WaypointThresholdDistance;

        [ProtoMember(30), DefaultValue(null), Serialize(MyObjectFlags.Nullable)]
        public List<Vector3D> Coords;

        [ProtoMember(33), DefaultValue(null), Serialize(MyObjectFlags.Nullable)]
        public List<string> Names;

        [ProtoMember(36), DefaultValue(null), Serialize(MyObjectFlags.Nullable)]
        public MyObjectBuilder_Toolbar AutoPilotToolbar;

        [ProtoMember(38), DefaultValue(null), Serialize(MyObjectFlags.Nullable)]
        public Vector3D? LookAtPosition;

        [ProtoMember(40)]
        public Base6Directions.DirectionFlags FacingDirection = Base6Directions.DirectionFlags.Forward;

        [ProtoMember(42)]
        public bool AlignToGravity = true;

        [ProtoMember(44)]
        public float MinHeightAboveTerrain = 25;

        [ProtoMember(46)]
        public bool IsWorkAreaReturningToStart;

        [ProtoMember(48)]
        public Vector3D WorkAreaStartForward;

        [ProtoMember(50)]
        public float PitchAngle;

        [ProtoMember(52)]
        public float RollAngle;

        [ProtoMember(13)]
        public bool DockingModeEnabled;

        [ProtoMember(4)]
        public int FlightMode;

        public MyObjectBuilder_AutopilotComponent() : base()
        {
            // A new object gets empty lists, but Remap still checks Waypoints for null because the
            // field is marked Nullable for serialization.
            Waypoints = new List<MyObjectBuilder_AutopilotWaypoint>();
            Coords = new List<Vector3D>();
            Names = new List<string>();
        }

        public override void Remap(IMyRemapHelper remapHelper)
        {
            // The toolbar may be absent, and only it and the waypoints receive the remap helper.
            if (AutoPilotToolbar != null)
                AutoPilotToolbar.Remap(remapHelper);

            if (Waypoints != null)
            {
                foreach (var wp in Waypoints)
                    wp.Remap(remapHelper);
            }
        }
    }
}
