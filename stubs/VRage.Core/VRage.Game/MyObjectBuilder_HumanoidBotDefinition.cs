// Engine stand-in: the builder of a humanoid bot's definition (its behaviour, faction and animation settings).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_HumanoidBotDefinition : MyObjectBuilder_DefinitionBase
    {
        public string BehaviorType;
        public bool UseFactionColor;
        public bool JoinSpawnerFaction;
        public bool DisableBroadcasting;
        public string BlockInteractionAnimation;
        public string PlayerGreetingAnimation;
    }
}
