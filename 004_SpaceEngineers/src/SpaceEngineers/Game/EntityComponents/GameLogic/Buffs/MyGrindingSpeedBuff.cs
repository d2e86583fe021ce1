/*
 * Survival buff component that sets the character's grinding speed multiplier to the value
 * configured for the buff's current level. A matching definition type loads its settings through
 * the shared survival buff definition base.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Localization;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.GameLogic.Buffs
{
    [MyComponentType(typeof(MyGrindingSpeedBuff))]
    [MyComponentBuilder(typeof(MyObjectBuilder_GrindingSpeedBuff), true)]
    public class MyGrindingSpeedBuff : MySurvivalBuffBase
    {
        public override string ComponentTypeDebugString => nameof(MyGrindingSpeedBuff);
        public override MyStringId NameId => MySpaceTexts.Buff_GrindingSpeed_Name;

        protected override void ApplyBuff()
        {
            // Without per-level values the buff changes nothing; Level indexes that array
            // directly, so it has to fall within the configured levels.
            if (m_statValuePerLevel == null)
                return;
            if (m_character != null)
                m_character.GrindingSpeedMultiplier = m_statValuePerLevel[Level];
        }
    }

    [MyDefinitionType(typeof(MyObjectBuilder_GrindingSpeedBuffDefinition))]
    public class MyGrindingSpeedBuffDefinition : MySurvivalBuffBaseDefinition
    {
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            MyObjectBuilder_GrindingSpeedBuffDefinition objectBuilder = builder as MyObjectBuilder_GrindingSpeedBuffDefinition;
        }
    }
}
