using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    public class MyObjectBuilder_RadiationImmunityStatDefinition : MyObjectBuilder_EntityStatDefinition
    {
        [ProtoMember(1)]
        public float Decay;
    }
}
