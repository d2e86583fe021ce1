using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders;

/// <summary>
/// A farm plot's saved crop: the planted seed, growth frames left, health, cause of death, grow
/// time, growth stage and the yield rolled at maturity; none of it is written for an empty plot.
/// </summary>
[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public class MyObjectBuilder_FarmPlotLogic : MyObjectBuilder_ComponentBase
{
    [ProtoMember(1)] public SerializableDefinitionId? PlantedSeedDefinitionId;
    [ProtoMember(2)] public float PlantGrowthTimeRemainingInFrames;
    [ProtoMember(3)] public float PlantHealth;
    [ProtoMember(4)] public int CauseOfDeath;
    [ProtoMember(5)] public float GrowTime;
    [ProtoMember(6)] public int CurrentGrowthStageIndex;
    [ProtoMember(7)] public int OutputItemAmountFromRange;
}
