using System;
using System.Collections.Generic;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Components
{
    /// <summary>
    /// Saved packages spawned in encounter cargo that offer a delivery contract when picked up.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    public class MyObjectBuilder_ItemTriggeredContracts : MyObjectBuilder_SessionComponent
    {
        [ProtoContract]
        public class SpawnedItemEntry
        {
            [ProtoMember(1)]
            public Guid PackageUniqueId;

            [ProtoMember(2)]
            public long GridEntityId;

            [ProtoMember(3)]
            public string ContractSubtypeId;

            [ProtoMember(4)]
            public string ItemSubtypeId;

            [ProtoMember(5)]
            public long OwnerFactionId;
        }

        [ProtoMember(1)]
        public List<SpawnedItemEntry> SpawnedItems;
    }
}
