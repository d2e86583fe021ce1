using System.Collections.Generic;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Components
{
    /// <summary>
    /// Saved triggers of encounter grids that offer a hauling contract when a player comes near.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    public class MyObjectBuilder_GridTriggeredContracts : MyObjectBuilder_SessionComponent
    {
        [ProtoContract]
        public class PendingTriggerEntry
        {
            [ProtoMember(1)]
            public long GridEntityId;

            [ProtoMember(2)]
            public string ContractSubtypeId;

            [ProtoMember(3)]
            public float TriggerRadius;

            [ProtoMember(4)]
            public long OwnerFactionId;
        }

        [ProtoMember(1)]
        public List<PendingTriggerEntry> PendingTriggers;
    }
}
