// Engine stand-in: bot definitions: the behaviour a bot runs, its faction settings and its animations.
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Utils;

namespace Sandbox.Definitions
{
    public partial class MyBotDefinition : MyDefinitionBase
    {
        public string BehaviorType;
    }

    public partial class MyAgentDefinition : MyBotDefinition
    {
        public bool UseFactionColor;
        public bool JoinSpawnerFaction;
        public bool DisableBroadcasting;
    }

    [MyDefinitionType(typeof(MyObjectBuilder_HumanoidBotDefinition))]
    public partial class MyHumanoidBotDefinition : MyAgentDefinition
    {
        public MyStringHash BlockInteractionAnimation;
        public MyStringHash PlayerGreetingAnimation;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_HumanoidBotDefinition)builder;
            BehaviorType = ob.BehaviorType;
            UseFactionColor = ob.UseFactionColor;
            JoinSpawnerFaction = ob.JoinSpawnerFaction;
            DisableBroadcasting = ob.DisableBroadcasting;
            BlockInteractionAnimation = MyStringHash.GetOrCompute(ob.BlockInteractionAnimation);
            PlayerGreetingAnimation = MyStringHash.GetOrCompute(ob.PlayerGreetingAnimation);
        }
    }

    public partial class MyAnimationDefinition : MyDefinitionBase
    {
        public string[] InfluenceAreas;
    }

    public partial class MyDefinitionManager
    {
        public bool TryGetBotDefinition(MyDefinitionId id, out MyBotDefinition definition) => TryGetDefinition(id, out definition);

        public MyAnimationDefinition TryGetAnimationDefinition(string id) => GetDefinition<MyAnimationDefinition>(id);
    }
}
