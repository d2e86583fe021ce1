/*
 * Holds the salvage service's tuning, read from its object builder: the friendly reputation bonus
 * range and the fraction of the economy's minimal grid price that is offered for a grid.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;


namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_SalvageServiceComponentDefinition))]
    public class MySalvageServiceComponentDefinition : MyComponentDefinitionBase
    {
        public float MinFriendlyBonus;

        public float MaxFriendlyBonus;

        /// <summary>
        /// Multiplies the minimal grid price, so 0.5 offers half of it.
        /// </summary>
        public float MinPricePercentage;


        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var def = (MyObjectBuilder_SalvageServiceComponentDefinition)builder;

            MinFriendlyBonus = def.MinFriendlyBonus;
            MaxFriendlyBonus = def.MaxFriendlyBonus;
            MinPricePercentage = def.MinPricePercentage;
        }
    }
}
