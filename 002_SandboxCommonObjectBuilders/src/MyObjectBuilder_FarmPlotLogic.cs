using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders;

/// <summary>
/// Empty contract: a farm plot component saves only what the component base record holds, and no
/// data of its own.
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
