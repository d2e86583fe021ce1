using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    public class MyObjectBuilder_FoodStatDefinition : MyObjectBuilder_EntityStatDefinition
    {
        [ProtoMember(1)]
        public float DecayRate;

        [ProtoMember(2)]
        public float DamageLevel;

        [ProtoMember(3)]
        public float Damage;

        [ProtoMember(4)]
        public float CriticalLevel;

        [ProtoMember(5)]
        public float MovementSpeedDebuff;

        [ProtoMember(6)]
        public bool EnableSprintingOnCritical;
    }
}
