using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Definitions;

namespace Sandbox.Game.Definitions.Components
{
    /// <summary>
    /// Settings of the food stat: its decay, the hunger damage below its damage level and the slowdown below its critical level.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_FoodStatDefinition))]
    public class MyFoodStatDefinition : MyEntityStatDefinition
    {
        public float DecayRate;

        public float DamageLevel;

        public float Damage;

        public float CriticalLevel;

        public float MovementSpeedDebuff;

        public bool EnableSprintingOnCritical;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_FoodStatDefinition)builder;
            DecayRate = ob.DecayRate;
            DamageLevel = ob.DamageLevel;
            Damage = ob.Damage;
            CriticalLevel = ob.CriticalLevel;
            MovementSpeedDebuff = ob.MovementSpeedDebuff;
            EnableSprintingOnCritical = ob.EnableSprintingOnCritical;
        }
    }
}
