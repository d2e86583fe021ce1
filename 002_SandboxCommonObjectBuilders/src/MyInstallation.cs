/*
 * Serializable record of one installation: its id, spawn group subtype name, world position and
 * orientation, an absence tick counter and the ids of associated grids. Each field carries a
 * protobuf field number.
 */
using ProtoBuf;
using System;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRageMath;
using System.Xml.Serialization;
using VRage.ObjectBuilders.Definitions.Equipment;
using VRage.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders.Definitions;
using VRage.Network;
using VRage.ObjectBuilder;

namespace Sandbox.Common.ObjectBuilders
{
    [Serializable]
    [ProtoContract]
    public partial class MyInstallation
    {
        [ProtoMember(3)]
        public long Id;

        [ProtoMember(5)]
        public string SpawnGroupSubtype;

        [ProtoMember(7)]
        public Vector3D Position;

        /// <summary>
        /// The quaternion is flagged Normalized for the VRage serializer.
        /// </summary>
        [ProtoMember(9), Serialize(MyPrimitiveFlags.Normalized)]
        public Quaternion Orientation;

        [ProtoMember(13)]
        public int AbsenceTickCounter;

        /// <summary>
        /// Starts as an empty list, so a newly constructed record has no associated grids rather
        /// than null.
        /// </summary>
        [ProtoMember(16)] // Note: Changing these ids will break stuff
        public MySerializableList<long> AssociatedGrids = new MySerializableList<long>();
    }
}
