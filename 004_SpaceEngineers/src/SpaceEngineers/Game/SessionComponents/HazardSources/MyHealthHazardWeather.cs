/*
 * Computes weather-driven health damage for hazard receivers on a randomized timer kept per
 * receiver. GetCurrentExposure finds the sector weather at the receiver's position and resolves
 * the weather definition's health hazard. It returns a damage amount only once that receiver's
 * frame stamp in m_damageStamps has passed, and each payout rearms the stamp. A nonzero payout
 * also calls HandleExposureNotification, which limits how often the hazard message is shown
 * through m_notificationStamps, and SetSoundOverride, which hands the hazard's damage sound to the
 * character stat component.
 */
using System.Collections.Generic;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Components;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.GameServices;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.SessionComponents.HazardSources
{
    public class MyHealthHazardWeather : IMyHazardSource
    {
        public MyStringHash StatId { get; } = MyCharacterStatComponent.HealthId;
        public MyStringHash DamageType { get; } = MyDamageType.Weather;
        /// <summary>
        /// Gameplay frame at which each receiver is next due for a damage roll; entries are added
        /// on first exposure and are not removed in this class.
        /// </summary>
        private Dictionary<IMyHazardReceiver, int> m_damageStamps = new Dictionary<IMyHazardReceiver, int>();
        /// <summary>
        /// Earliest gameplay frame at which each receiver may be shown the hazard notification
        /// again.
        /// </summary>
        private Dictionary<IMyHazardReceiver, int> m_notificationStamps = new Dictionary<IMyHazardReceiver, int>();
        private MySectorWeatherComponent m_weatherSystem;

        public bool IgnoresSheltering => false;

        public float GetCurrentExposure(IMyHazardReceiver receiver)
        {
            Vector3D position = receiver.GetPosition();
            // The weather component is fetched lazily, and the call that fetches it returns 0
            // without evaluating any weather.
            if (m_weatherSystem == null)
            {
                m_weatherSystem = MySession.Static.GetComponent<MySectorWeatherComponent>();
            }
            else if (m_weatherSystem.GetWeather(position, out MyObjectBuilder_WeatherEffect effect))
            {
                MyCharacter character;
                // A character whose reverb detector reports Grids plus Voxels above 24 gets no
                // weather exposure.
                if (receiver is MyCharacterStatComponent statComp && statComp.Entity is MyCharacter c && (character = c) != null && 
                character.ReverbDetectorComp != null && character.ReverbDetectorComp.Grids + character.ReverbDetectorComp.Voxels > 24)
                {
                    return 0f;
                }
                float intensity = m_weatherSystem.GetWeatherIntensity(position);
                MyWeatherEffectDefinition weather = MyDefinitionManager.Static.GetWeatherEffect(effect.Weather);
                if (weather?.HealthHazard == null)
                {
                    return 0f;
                }
                MyWeatherEffectDefinition.HealthHazardSource hazard = weather.HealthHazard;
                if (intensity >= hazard.MinWeatherIntensity)
                {
                    // The interval is rolled again on every call and multiplied by 60 to count in
                    // gameplay frames: an interval of 2.5 at frame 1000 gives a stamp of 1150.
                    float mult = MyUtils.GetRandomFloat(hazard.DamageIntervalMin, hazard.DamageIntervalMax);
                    int stamp = MySession.Static.GameplayFrameCounter + (int)(mult * 60f);
                    // The first call for a receiver inside the hazard only arms its timer, so
                    // damage starts one interval later.
                    if (!m_damageStamps.ContainsKey(receiver))
                    {
                        m_damageStamps.Add(receiver, stamp);
                    }
                    else
                    {
                        // num is how many frames the receiver is past its due stamp; zero or
                        // negative means not yet due, and the call falls through to 0.
                        int num = MySession.Static.GameplayFrameCounter - m_damageStamps[receiver];
                        if (num > 0)
                        {
                            m_damageStamps[receiver] = stamp;
                            // A stamp more than 200 frames overdue, such as one left from an
                            // earlier exposure, is rearmed without dealing damage on this call.
                            if (num > 200)
                            {
                                return 0f;
                            }
                            float damage = MyUtils.GetRandomFloat(hazard.DamageAmountMin, hazard.DamageAmountMax);
                            if (!Sync.IsDedicated && MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
                            {
                                MyHud.Chat.ShowMessageColoredSP($"HP weather damage: {damage}", ChatChannel.Performance, MySession.Static.LocalHumanPlayer.Identity.IdentityId, new ChatMessageCustomData("MyWeatherHealthHazard"));
                            }
                            if (damage != 0f)
                            {
                                HandleExposureNotification(weather, receiver);
                                SetSoundOverride(weather, receiver);
                            }
                            return damage;
                        }
                    }
                }
            }
            return 0f;
        }

        public bool IsExposureScalingNeeded => false;

        /// <summary>
        /// Shows the definition's hazard text to character receivers at most once per Cooldown,
        /// which is multiplied by 60 into frames like the damage interval.
        /// </summary>
        private void HandleExposureNotification(MyWeatherEffectDefinition definition, IMyHazardReceiver receiver)
        {
            if (definition.HazardNotification != null)
            {
                if (receiver is MyCharacterStatComponent statComp)
                {
                    MyWeatherEffectDefinition.HazardNotificationData notif = definition.HazardNotification;
                    if (!m_notificationStamps.ContainsKey(receiver))
                    {
                        // A receiver seen for the first time is stamped with the current frame, so
                        // its first notification shows at once.
                        m_notificationStamps.Add(receiver, MySession.Static.GameplayFrameCounter);
                    }
                    if (MySession.Static.GameplayFrameCounter >= m_notificationStamps[receiver])
                    {
                        // With Cooldown 5 at frame 1000, the next notification is allowed from
                        // frame 1300.
                        float used = MySession.Static.GameplayFrameCounter + notif.Cooldown * 60f;
                        m_notificationStamps[receiver] = (int)used;
                        statComp.SendStatChangeNotification(notif.Text, notif.Font, notif.Duration);
                    }
                }
            }
        }

        private void SetSoundOverride(MyWeatherEffectDefinition definition, IMyHazardReceiver receiver)
        {
            if (receiver is MyCharacterStatComponent component)
            {
                // The hazard's sound override is passed on even when it is null; only character
                // stat components receive it.
                component.SetDamageSoundOverride(definition?.HealthHazard?.DamageSoundOverride);
            }
        }
    }
}
