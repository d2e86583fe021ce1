/*
 * Drives a character's food stat once every 100 frames. Each update lowers the stat by the
 * definition's decay rate times the world food consumption setting. When the stat's ratio is at or
 * below DamageLevel, it deals hunger damage. When the ratio is at or below CriticalLevel, it
 * applies a movement slowdown and a sprint override. Init must run first so the food definition is
 * known, and a consumption setting of zero skips all three steps.
 */
using System;
using System.Collections.Generic;
using VRage.Utils;
using Sandbox;
using Sandbox.Game;
using Sandbox.Definitions;
using Sandbox.Game.Components;
using Sandbox.Game.Definitions.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.Debugging;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Components.Character;
using VRage.Network;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyStatLogicDescriptor("FoodStat")]
    public class MyFoodStat : MyStatLogic
    {
        /// <summary>
        /// Looks the stat up in the shared stats dictionary on every access, and returns null when
        /// the character has no food stat.
        /// </summary>
        private MyEntityStat m_foodStat
        {
            get
            {
                if (m_stats.TryGetValue(MyCharacterStatComponent.FOOD_ID, out var result))
                    return result;
                return null;
            }
        }

        private MyFoodStatDefinition m_foodStatDefinition;

        /// <summary>
        /// Holds the character's CanSprint value from before the critical-level override, so it can
        /// be put back later.
        /// </summary>
        private bool m_canSprintTemp;

        /// <summary>
        /// True only while an override is active and the saved sprint value still has to be
        /// restored.
        /// </summary>
        private bool m_resetCanSprint = false;

        public override void Init(IMyCharacter character, Dictionary<MyStringHash, MyEntityStat> stats,
            string scriptName)
        {
            base.Init(character, stats, scriptName);
            m_foodStatDefinition = m_foodStat.StatDefinition as MyFoodStatDefinition;
        }

        public override void Update100()
        {
            base.Update100();
            if (MySession.Static.Settings.FoodConsumptionRate == 0)
                return;
            Decay();
            DoDamage();
            SetMovementSpeedDebuf();
        }

        private void DoDamage()
        {
            if (m_foodStatDefinition != null && m_foodStatDefinition.DamageLevel >= m_foodStat.CurrentRatio)
            {
                // The damage is queued through MySandboxGame.Static.Invoke instead of being
                // applied directly inside the update.
                MySandboxGame.Static.Invoke((() => Character.DoDamage(m_foodStatDefinition.Damage, MyDamageType.Hunger, true)), "FoodStatDamage");
            }
        }

        private void SetMovementSpeedDebuf()
        {
            if (m_foodStatDefinition != null && m_foodStatDefinition.CriticalLevel >= m_foodStat.CurrentRatio)
            {
                // The slowdown grows with how far the ratio is below CriticalLevel. For example, a
                // critical level of 0.2, a ratio of 0.1 and a MovementSpeedDebuff of 0.5 give
                // 0.1*100*0.5 = 5, rounded to two decimals.
                float debuf =
                    (float) Math.Round((m_foodStatDefinition.CriticalLevel - m_foodStat.CurrentRatio)
                        * 100 * m_foodStatDefinition.MovementSpeedDebuff, 2);
                Character.SetCharacterSpeedDebuff(debuf);

                // The original value is saved only when CanSprint differs from the override. Later
                // updates at the critical level find them equal, so the saved value is not
                // overwritten.
                if (Character.CanSprint != m_foodStatDefinition.EnableSprintingOnCritical)
                {
                    m_canSprintTemp = Character.CanSprint;
                    m_resetCanSprint = true;
                    Character.CanSprint = m_foodStatDefinition.EnableSprintingOnCritical;
                }
            }
            else
            {
                // Above the critical level the slowdown is cleared, and the saved sprint state is
                // restored once.
                Character.SetCharacterSpeedDebuff(0);
                if (m_resetCanSprint)
                {
                    Character.CanSprint = m_canSprintTemp;
                    m_resetCanSprint = false;
                }
            }
        }

        private void Decay()
        {
            if (m_foodStatDefinition != null)
            {
                // Food does not decay while the character is using a cryo chamber.
                if (!(Character.UsingEntity is MyCryoChamber))
                {
                    float decayRate = m_foodStatDefinition.DecayRate * MySession.Static.Settings.FoodConsumptionRate;
                    m_foodStat.Decrease(decayRate);
                }
            }
        }
    }
}
