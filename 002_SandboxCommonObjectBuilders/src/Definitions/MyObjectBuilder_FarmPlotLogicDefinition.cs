using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// Farm plot settings: power, seeds, growth time, water use, damage, and the harvest sound,
    /// animation and particle effect.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_FarmPlotLogicDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public float PowerConsumption;
        [ProtoMember(2)] public int SeedsRequired;
        [ProtoMember(3)] public SerializableDefinitionId[] WhitelistedSeeds;
        [ProtoMember(4)] public float PlantGrowthMinutes;
        [ProtoMember(5)] public float PlantWaterConsumptionPerMinute;
        [ProtoMember(6)] public string ItemGatherSound;
        [ProtoMember(7)] public MyMovementAnimationMapping ItemGatherCharacterAnimation;
        [ProtoMember(8)] public string ItemGatherParticleEffect;
        [ProtoMember(9)] public string ResourceSinkGroup;
        [ProtoMember(10)] public SerializableDefinitionId ConsumedResourceId;
        [ProtoMember(11)] public float DamagePerMinuteWithoutWater;
        [ProtoMember(12)] public float HealthLossPerThreeSecondsInExtremeTemp;
        [ProtoMember(13)] public float ParticleEffectScaling;
        [ProtoMember(14)] public float ParticleEffectUpPositionShift;
        [ProtoMember(15)] public bool ScaleParticleEffectByModelSize;
    }
}
