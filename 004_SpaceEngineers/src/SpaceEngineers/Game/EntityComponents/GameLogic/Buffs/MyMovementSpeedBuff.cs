/*
 * Survival buff component that sets the character's movement speed multiplier to the value
 * configured for the buff's current level.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game;
using Sandbox.Game.Localization;
using VRage;
using VRage.Game.Components;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.GameLogic.Buffs
{
    [MyComponentType(typeof(MyMovementSpeedBuff))]
    [MyComponentBuilder(typeof(MyObjectBuilder_MovementSpeedBuff), true)]
    public class MyMovementSpeedBuff : MySurvivalBuffBase
    {
        public override string ComponentTypeDebugString => nameof(MyMovementSpeedBuff);
        public override MyStringId NameId => MySpaceTexts.Buff_MovementSpeed_Name;

        protected override void ApplyBuff()
        {
            // Does nothing until per-level values exist; Level indexes them directly.
            if (m_statValuePerLevel == null)
                return;
            if (m_character != null)
                m_character.MovementSpeedMultiplier = m_statValuePerLevel[Level];
        }
    }
}
