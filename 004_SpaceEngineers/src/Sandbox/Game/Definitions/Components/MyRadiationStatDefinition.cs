using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Definitions;

namespace Sandbox.Game.Definitions.Components
{
    /// <summary>
    /// Settings of the radiation stat: its decay while no hazard adds to it, and the damage it deals from its critical and damage levels.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_RadiationStatDefinition))]
    public class MyRadiationStatDefinition : MyEntityStatDefinition
    {
        public float DecayWhenNotAffected;

        public float CriticalLevel;

        public float CriticalLevelDamageChance;

        public float CriticalLevelDamageAmount;

        public float DamageLevel;

        public float DamageLevelDamageAmount;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_RadiationStatDefinition)builder;
            DecayWhenNotAffected = ob.DecayWhenNotAffected;
            CriticalLevel = ob.CriticalLevel;
            CriticalLevelDamageChance = ob.CriticalLevelDamageChance;
            CriticalLevelDamageAmount = ob.CriticalLevelDamageAmount;
            DamageLevel = ob.DamageLevel;
            DamageLevelDamageAmount = ob.DamageLevelDamageAmount;
        }
    }
}
