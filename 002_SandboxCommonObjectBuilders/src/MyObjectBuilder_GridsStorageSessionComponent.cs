/*
 * Data contracts for the grids storage session component and the records it saves.
 * MyObjectBuilder_GridsStorageSessionComponent holds a Guid-keyed dictionary of MyStoredGridData
 * and a long-keyed dictionary of per-user data, each entry holding an auto-deploy flag and a list
 * of retrieval orders. MyStoredGridsDataTuple pairs a Guid with session and storage data, and
 * MyActiveGridsDataTuple summarises a grid by entity id, block count, PCU, size, name and owner.
 */
using ProtoBuf;
using Sandbox.Common.ObjectBuilders.Definitions;
using System;
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    [System.Serializable]
    [ProtoContract]
    public class MyStoredGridData
    {
        [ProtoMember(1)]
        public Vector3 RelativePosition;

        [ProtoMember(4)]
        public Vector3D StorageEntityPosition;

        /// <summary>
        /// Also carries the VRage Serialize attribute with the Normalized flag, which applies on
        /// top of the protobuf tag.
        /// </summary>
        [ProtoMember(7)]
        [Serialize(MyPrimitiveFlags.Normalized)]
        public Quaternion Orientation;

        [ProtoMember(10)]
        public long OwnerId;

        [ProtoMember(13)]
        public MyStoredGridOwnershipKind OwnershipKind;

        [ProtoMember(15)]
        public bool InTransition;

        /// <summary>
        /// Has no ProtoMember tag, so protobuf-net leaves this field out; it travels only through
        /// serializers that pick up untagged public fields.
        /// </summary>
        public MyObjectBuilder_SavedGridDetails SavedGridDetails;
    }

    [System.Serializable]
    [ProtoContract]
    public class MyActiveGridsDataTuple
    {
        [ProtoMember(1)]
        public long EntityId;

        [ProtoMember(2)]
        public int BlocksCount;

        [ProtoMember(3)]
        public int PCU;

        [ProtoMember(4)]
        public MyCubeSize GridType;

        [ProtoMember(5)]
        public string DisplayName;

        [ProtoMember(6)]
        public long OwnerId;
    }

    /// <summary>
    /// Values are saved as their numbers, so renumbering or reusing one changes the meaning of
    /// stored entries; Unknown is 0, the value an unset field takes.
    /// </summary>
    public enum MyStoredGridOwnershipKind
    {
        Unknown = 0,
        Player = 1,
        FactionShare = 2,
        Item = 3,
        Storage = 4,
        Public = 5,
        Faction = 6,
    }

    /// <summary>
    /// Unlike GridsData, this record carries its Guid inside, next to both the session data and the
    /// saved grid details.
    /// </summary>
    [System.Serializable]
    [ProtoContract]
    public class MyStoredGridsDataTuple
    {
        [ProtoMember(1)]
        public Guid Id;

        [ProtoMember(2)]
        public MyStoredGridData SessionData;

        [ProtoMember(3)]
        public MyObjectBuilder_SavedGridDetails StorageData;
    }

    /// <summary>
    /// One retrieval order for a stored grid, identified by Guid, with credits paid, remaining
    /// time, display name, caller ids and an in-progress flag.
    /// </summary>
    [System.Serializable]
    [ProtoContract]
    public class MyGridRetrievalOrderData
    {
        [ProtoMember(7)]
        public Guid Id;

        [ProtoMember(11)]
        public long CreditsPaid;

        [ProtoMember(15)]
        public long RemainingTimeMs;

        [ProtoMember(17)]
        public string DisplayName;
        [ProtoMember(19)]
        public ulong CallerEndpointId;
        [ProtoMember(21)]
        public long CallerEntityId;
        [ProtoMember(23)]
        public bool InProgress;
    }

    [ProtoContract]
    [MyObjectBuilderDefinition]
    [System.Xml.Serialization.XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_GridsStorageSessionComponent : MyObjectBuilder_SessionComponent
    {
        /// <summary>
        /// Starts empty so a new builder holds an empty dictionary rather than null.
        /// </summary>
        [ProtoMember(1)]
        public SerializableDictionary<Guid, MyStoredGridData> GridsData = new SerializableDictionary<Guid, MyStoredGridData>();

        [ProtoContract]
        public class MyUserData
        {
            [ProtoMember(7)]
            public bool AutoDeploy;

            [ProtoMember(9)]
            public List<MyGridRetrievalOrderData> OrdersData = new List<MyGridRetrievalOrderData>();
        }

        /// <summary>
        /// Keyed by a long id, one MyUserData per key; like GridsData it starts empty rather than
        /// null.
        /// </summary>
        [ProtoMember(3)]
        public SerializableDictionary<long, MyUserData> UserData = new SerializableDictionary<long, MyUserData>();
    }
}
