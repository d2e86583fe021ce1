/*
 * Character stat logic that manages the radiation and radiation immunity stats. On each qualifying
 * Update100 it applies radiation damage, decays immunity, and then decays radiation. The stats are
 * read from the dictionary passed to Init, and the tuning values come from the stats' definitions.
 * Damage is applied only in survival mode and depends on how full the radiation stat is relative
 * to two thresholds.
 */
using System.Collections.Generic;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Components;
using Sandbox.Game.Definitions;
using Sandbox.Game.Definitions.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Library.Utils;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyStatLogicDescriptor("RadiationStat")]
    public class MyRadiationStat: MyStatLogic
    {
        /// <summary>
        /// The tick counter is compared against this value; with 1, the work runs on every
        /// Update100 call.
        /// </summary>
        private readonly int UPDATE100_TICKS = 1;

        /// <summary>
        /// Looks the stat up again on each access and returns null if the character has no
        /// radiation stat.
        /// </summary>
        private MyEntityStat m_radiationStat
        {
            get
            {
                MyEntityStat myEntityStat;
                if (base.m_stats.TryGetValue(MyCharacterStatComponent.RADIATION_ID, out myEntityStat))
                    return myEntityStat;
                return null;
            }
        }

        private MyEntityStat m_radiationImmunity
        {
            get
            {
                MyEntityStat myEntityStat;
                if (base.m_stats.TryGetValue(MyCharacterStatComponent.RADIATION_IMMUNITY_ID, out myEntityStat))
                    return myEntityStat;
                return null;
            }
        }

        private int m_currentTicks;

        private MyRadiationStatDefinition m_radiationStatDefinition;

        private MyRadiationImmunityStatDefinition m_radiationImmunityStatDefinition;
        
        /// <summary>
        /// Both stats must already exist in the dictionary, because their definitions are read
        /// immediately. If a definition is of a different type, the `as` cast stores null, and the
        /// steps that depend on it are skipped.
        /// </summary>
        public override void Init(IMyCharacter character, Dictionary<MyStringHash, MyEntityStat> stats, string scriptName)
        {
            base.Init(character, stats, scriptName);
            m_radiationStatDefinition = m_radiationStat.StatDefinition as MyRadiationStatDefinition;
            m_radiationImmunityStatDefinition = m_radiationImmunity.StatDefinition as MyRadiationImmunityStatDefinition;
        }

        public override void Update100()
        {
            base.Update100();
            // Counts Update100 calls until the threshold is reached, then resets the counter and
            // runs the three steps in order.
            m_currentTicks++;
            if (m_currentTicks >= UPDATE100_TICKS)
            {
                m_currentTicks = 0;
                DoRadiationDamage();
                DecayRadiationImmunity();
                DecayRadiation();
            }
        }

        private void DecayRadiation()
        {
            MyCharacterStatComponent statComponent = base.Character.Components.Get<MyCharacterStatComponent>();
            // Radiation decays only when the stat component's accumulated delta is zero or
            // negative, meaning no net radiation was gathered.
            if (statComponent != null && statComponent.GetAccumulatedDelta() <= 0f && m_radiationStatDefinition != null)
            {
                m_radiationStat.Decrease(m_radiationStatDefinition.DecayWhenNotAffected, null);
            }
        }

        private void DecayRadiationImmunity()
        {
            // Immunity decays by a fixed amount from its definition on each run.
            if (m_radiationImmunityStatDefinition != null)
            {
                m_radiationImmunity.Decrease(m_radiationImmunityStatDefinition.Decay, null);
            }
        }

        private void DoRadiationDamage()
        {
            if (m_radiationStatDefinition == null)
            {
                return;
            }
            // Outside survival mode, no damage is applied and the radiation value is not reset.
            if (MySession.Static.SurvivalMode)
            {
                // The checks are passed to MySandboxGame.Static.Invoke under the name
                // RadiationStat rather than run inline.
                MySandboxGame.Static.Invoke(delegate
                {
                    // When radiation is disabled in the session settings, the stat is forced to
                    // its minimum. This keeps its ratio below the damage thresholds, as long as
                    // those thresholds are above the minimum ratio.
                    if (!MySession.Static.Settings.EnableRadiation && m_radiationStat.Value > m_radiationStat.MinValue)
                    {
                        m_radiationStat.Value = m_radiationStat.MinValue;
                    }
                    // Between CriticalLevel (inclusive) and DamageLevel (exclusive), damage is
                    // random. For example, with a chance of 0.25, the roll must exceed 0.75, so
                    // damage lands on roughly a quarter of runs.
                    if (m_radiationStat.CurrentRatio >= m_radiationStatDefinition.CriticalLevel && m_radiationStat.CurrentRatio < m_radiationStatDefinition.DamageLevel)
                    {
                        if (MyRandom.Instance.GetRandomFloat(0f, 1f) > 1f - m_radiationStatDefinition.CriticalLevelDamageChance)
                        {
                            float amount = m_radiationStatDefinition.CriticalLevelDamageAmount;
                            base.Character.DoDamage(amount, MyDamageType.Radioactivity, true);
                        }
                    }
                    else if (m_radiationStat.CurrentRatio >= m_radiationStatDefinition.DamageLevel)
                    {
                        base.Character.DoDamage(m_radiationStatDefinition.DamageLevelDamageAmount, MyDamageType.Radioactivity, true);
                    }
                }, "RadiationStat");
            }
        }
        
    }
}
