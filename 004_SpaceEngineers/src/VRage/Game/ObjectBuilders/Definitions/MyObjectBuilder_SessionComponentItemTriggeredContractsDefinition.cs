using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Definitions
{
    /// <summary>
    /// Settings of the item triggered contracts: the chance that an encounter carries a package,
    /// and the weighted package and contract pairs to choose from.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    public class MyObjectBuilder_SessionComponentItemTriggeredContractsDefinition : MyObjectBuilder_SessionComponentDefinition
    {
        [ProtoContract]
        public class ContractEntryData
        {
            [ProtoMember(1)]
            public string ItemSubtypeId;

            [ProtoMember(2)]
            public string ContractSubtypeId;

            [ProtoMember(3)]
            public float Weight;
        }

        [ProtoMember(1)]
        public float SpawnChance;

        [ProtoMember(2)]
        public bool AllowEnemyFactions;

        [ProtoMember(3)]
        [XmlArrayItem("Entry")]
        public List<ContractEntryData> ContractEntries;
    }
}
