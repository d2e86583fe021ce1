using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    public class MyObjectBuilder_RadiationStatDefinition : MyObjectBuilder_EntityStatDefinition
    {
        [ProtoMember(1)]
        public float DecayWhenNotAffected;

        [ProtoMember(2)]
        public float CriticalLevel;

        [ProtoMember(3)]
        public float CriticalLevelDamageChance;

        [ProtoMember(4)]
        public float CriticalLevelDamageAmount;

        [ProtoMember(5)]
        public float DamageLevel;

        [ProtoMember(6)]
        public float DamageLevelDamageAmount;
    }
}
