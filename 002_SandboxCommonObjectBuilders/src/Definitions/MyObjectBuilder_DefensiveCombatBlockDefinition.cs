/*
 * Serializable settings for a defensive combat block, stored as paired minimum and maximum bounds
 * for waypoint zone size, flee distance, evasive maneuver angle and evasive interval, plus a
 * default interval for updating targets.
 */
using System.Runtime.CompilerServices;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using System.Xml.Serialization;
using ProtoBuf;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition(null, null)]
    public class MyObjectBuilder_DefensiveCombatBlockDefinition : MyObjectBuilder_FunctionalBlockDefinition
    {
        [ProtoMember(15)]
        public int UpdateTargetIntervalDefault = 5;

        [ProtoMember(5)]
        public int WaypointReachedZoneSizeMin;

        [ProtoMember(10)]
        public int WaypointReachedZoneSizeMax;

        /// <summary>
        /// The defaults give a flee range from 1 to 50000.
        /// </summary>
        [ProtoMember(25)]
        public float FleeDistanceMin = 1f;

        [ProtoMember(30)]
        public float FleeDistanceMax = 50000f;

        [ProtoMember(60)]
        public float EvasiveManeuverAngleMin;

        /// <summary>
        /// The defaults give an evasive angle range from 0 to 90.
        /// </summary>
        [ProtoMember(65)]
        public float EvasiveManeuverAngleMax = 90f;

        /// <summary>
        /// The defaults give an evasive interval range from 1 to 30.
        /// </summary>
        [ProtoMember(75)]
        public float EvasiveManeuverIntervalRangeMin = 1f;

        [ProtoMember(80)]
        public float EvasiveManeuverIntervalRangeMax = 30f;
    }
}
