using ProtoBuf;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// A grid that a station service offers to the player: its main grid, name and owner.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ServiceGridData : MyObjectBuilder_Base
    {
        [ProtoMember(1)] public long GridEntityId;
        [ProtoMember(2)] public string GridName;
        [ProtoMember(3)] public string Owner;
        [ProtoMember(4)] public bool IsLargeGrid;
        [ProtoMember(5)] public long OwnerIdentityId;
    }

    /// <summary>
    /// A repair quote: the grid, its block counts, the reputation bonus and the total cost.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ServiceQuoteData : MyObjectBuilder_Base
    {
        [ProtoMember(1)] public long GridEntityId;
        [ProtoMember(2)] public string GridName;
        [ProtoMember(3)] public bool IsLargeGrid;
        [ProtoMember(4)] public int TotalBlocks;
        [ProtoMember(5)] public int DamagedBlocks;
        [ProtoMember(6)] public float ReputationBonus;
        [ProtoMember(7)] public float TotalCost;
    }

    /// <summary>
    /// A salvage offer: the grid, its block count, whether its inventories are empty, the
    /// reputation bonus and the amount offered; Failed when the request was refused.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SalvageServiceQuote : MyObjectBuilder_Base
    {
        [ProtoMember(1)] public bool Failed;
        [ProtoMember(2)] public long GridEntityId;
        [ProtoMember(3)] public string GridName;
        [ProtoMember(4)] public bool IsLargeGrid;
        [ProtoMember(5)] public bool IsInventoryEmpty;
        [ProtoMember(6)] public int NumberOfBlocks;
        [ProtoMember(7)] public float ReputationBonus;
        [ProtoMember(8)] public long TotalOffered;
    }
}
