/*
 * Survival buff component that sets the character's maximum health to the value configured for the
 * current level. It shows its value as a percentage. A full-health character stays full after the
 * change, and current health is clamped to the new maximum. The paired definition type initializes
 * through the shared buff definition base.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Components;
using Sandbox.Game.Localization;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.GameLogic.Buffs
{
    [MyComponentType(typeof(MyMaxHealthBuff))]
    [MyComponentBuilder(typeof(MyObjectBuilder_MaxHealthBuff), true)]
    public class MyMaxHealthBuff : MySurvivalBuffBase
    {
        public override string ComponentTypeDebugString => nameof(MyMaxHealthBuff);
        public override MyStringId NameId => MySpaceTexts.Buff_MaximimHealth_Name;

        public override string GetCurrentBuffValueString()
        {
            // Appends a percent sign to the current buff value for display.
            return GetCurrentBuffValue() + "%";
        }

        protected override void ApplyBuff()
        {
            if (m_statValuePerLevel == null)
                return;
            MyCharacterStatComponent component;
            if (m_character != null && m_character.Components.TryGet(out component) && component.Health != null)
            {
                // Whether health is full is recorded before the maximum changes, with a 0.0001
                // tolerance on the ratio, because afterwards the ratio refers to the new maximum.
                bool healthIsMax = component.HealthRatio.IsEqual(1f, 0.0001f);
                component.Health.SetMaxValue(m_statValuePerLevel[Level]);
                // With health 100 of 100 and the maximum raised to 120, health becomes 120. With
                // 50 of 100 lowered to 40, it is clamped to 40. With 50 of 100 raised to 120, it
                // stays 50.
                if (healthIsMax || component.Health.Value > component.Health.MaxValue)
                    component.Health.Value = component.Health.MaxValue;
            }
        }
    }

    [MyDefinitionType(typeof(MyObjectBuilder_MaxHealthBuffDefinition))]
    public class MyMaxHealthBuffDefinition : MySurvivalBuffBaseDefinition
    {
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            MyObjectBuilder_MaxHealthBuffDefinition objectBuilder = builder as MyObjectBuilder_MaxHealthBuffDefinition;
        }
    }
}
