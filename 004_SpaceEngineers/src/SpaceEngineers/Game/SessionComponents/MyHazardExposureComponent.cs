/*
 * Applies environmental hazards such as radiation and weather to online human players once per
 * tick, on the server and only while radiation is enabled. Hazard sources are built from the
 * component definition and session settings, and can be added or removed at runtime. Each tick a
 * pluggable strategy picks one player's stat component and one source. That source's exposure is
 * then applied as a stat change with a damage type. Sources that need exposure scaling record when
 * each receiver was last updated, so their per-second rate is multiplied by the time that has
 * actually passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Common;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Components;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.SessionComponents.HazardSources;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Session;
using VRage.Game.Definitions;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.SessionComponents
{
    [MySessionComponentDescriptor(MyUpdateOrder.AfterSimulation, 503, typeof(MyObjectBuilder_HazardExposureComponent))]
    public class MyHazardExposureComponent : MySessionComponentBase, IMyHazardExposureComponent
    {
        private static List<MyPlayer> m_playersBuffer;
        private readonly List<IMyHazardSource> m_sources = new List<IMyHazardSource>();
        /// <summary>
        /// Keyed by source and then by receiver, holding the gameplay frame of that receiver's last
        /// update; only sources with IsExposureScalingNeeded get an inner dictionary.
        /// </summary>
        private Dictionary<IMyHazardSource, Dictionary<IMyHazardReceiver, int>> m_updateStamps;
        private Dictionary<IMyHazardSource, float> m_gainSummaryDebug;
        /// <summary>
        /// Default tick scheduler; SetUpdateStrategy can swap it by nested type name.
        /// </summary>
        private ISourcesUpdateStrategy m_sourcesUpdateStrategy = new Sources100TicksFixedAndEven();
        /// <summary>
        /// Gains whose absolute value falls below this threshold are computed but never applied.
        /// </summary>
        private float m_exposureLowerThreshold;

        public override void InitFromDefinition(MySessionComponentDefinition definition)
        {
            base.InitFromDefinition(definition);
            // With any other definition type, no sources are created and m_updateStamps stays
            // null.
            if (!(definition is MyHazardExposureComponentDefinition exposureComponentDefinition))
                return;
            m_exposureLowerThreshold = exposureComponentDefinition.SourcesIgnoredExposureLowerThreshold;
            if (MySession.Static.Settings.EnableRadiation)
            {
                m_sources.Add(new MyRadiationHazardPlanetary());
                m_sources.Add(new MyRadiationHazardWeather());
                m_sources.Add(new MyRadiationHazardBlock());
                // The definition value is clamped to at least 0.01, so the solar source is left
                // out only when the session intensity setting is zero.
                var intensity = exposureComponentDefinition.SolarRadiationPerSecond * MySession.Static.Settings.SolarRadiationIntensity;
                if (intensity != 0)
                {
                    m_sources.Add(new MyRadiationHazardSolar(intensity));
                }
            }
            m_sources.Add(new MyHealthHazardWeather());
            // Stamp tables are created only after every source is known, so each scaling source
            // gets exactly one receiver map.
            m_updateStamps = new Dictionary<IMyHazardSource, Dictionary<IMyHazardReceiver, int>>();
            foreach (var item in m_sources)
            {
                if (item.IsExposureScalingNeeded)
                {
                    m_updateStamps.Add(item, new Dictionary<IMyHazardReceiver, int>());
                }
            }
        }

        protected override void UnloadData()
        {
            foreach (var source in m_sources)
            {
                (source as MyRadiationHazardBase)?.Unload();
            }
            m_sources.Clear();
            // Clears the base class reference to the session during unload.
            Session = null;
        }

        public void AddSource(IMyHazardSource src)
        {
            m_sources.Add(src);
            if (src.IsExposureScalingNeeded)
            {
                // The indexer is used rather than Add, so adding the same scaling source again
                // resets its stamps instead of throwing.
                m_updateStamps[src] = new Dictionary<IMyHazardReceiver, int>();
            }
        }

        public void RemoveSource<T>() where T : IMyHazardSource
        {
            // Matches the exact runtime type, so instances of subclasses of T are kept.
            m_sources.RemoveAll(x => x.GetType() == typeof(T));
        }

        public bool RemoveSource(IMyHazardSource toRemove)
        {
            return m_sources.Remove(toRemove);
        }

        public void GetCurrentlyProcessedSources(List<IMyHazardSource> result)
        {
            // The caller's list is cleared and refilled in processing order, which is also the row
            // order of the debug overlay.
            result.Clear();
            foreach (var item in m_sources)
            {
                result.Add(item);
            }
        }

        public override void UpdateAfterSimulation()
        {
            // Clients do nothing here; exposure is computed only on the server.
            if (!Sync.IsServer || MySession.Static?.Settings.EnableRadiation != true)
                return;
            base.UpdateAfterSimulation();
            // The static buffer is reused between ticks to avoid allocating a player list every
            // update.
            using (MyUtils.ReuseCollection(ref m_playersBuffer))
            {
                MySession.Static.Players.GetOnlineHumanPlayers(m_playersBuffer);
                if (m_playersBuffer.Count > 0 && m_sources.Count > 0)
                {
                    float gain = 0;
                    if (m_sourcesUpdateStrategy.PickPlayerAndSource(m_playersBuffer, m_sources, out IMyHazardReceiver receiver, out IMyHazardSource sourceToUpdate))
                    {
                        // A receiver with no stamp yet is treated as if one tick has passed.
                        int ticksPassed = 1;
                        if (sourceToUpdate.IsExposureScalingNeeded)
                        {
                            var updateStamps = m_updateStamps[sourceToUpdate];
                            if (updateStamps.TryGetValue(receiver, out int timestamp))
                            {
                                // Example: last stamp at frame 1000 and current frame 1100 gives
                                // 100 ticks, which matches one pass of the default 100-tick
                                // strategy.
                                ticksPassed = MySession.Static.GameplayFrameCounter - timestamp;
                            }
                            updateStamps[receiver] = MySession.Static.GameplayFrameCounter;
                        }
                        // Sheltering, meaning whether the receiver can be affected, is skipped for
                        // sources that ignore it.
                        if ((sourceToUpdate.IgnoresSheltering || receiver.CanBeAffected()))
                        {
                            gain = sourceToUpdate.GetCurrentExposure(receiver);
                            if (gain != 0)
                            {
                                if (sourceToUpdate.IsExposureScalingNeeded)
                                {
                                    // Turns a per-second rate into the amount for the elapsed
                                    // ticks, converted to seconds with the engine step size.
                                    gain *= ticksPassed * MyEngineConstants.UPDATE_STEP_SIZE_IN_SECONDS;
                                }
                                if (Math.Abs(gain) >= m_exposureLowerThreshold)
                                {
                                    receiver.Apply(gain, sourceToUpdate.StatId, sourceToUpdate.DamageType);
                                }
                            }
                        }
                    }
                    // When no pair was picked, sourceToUpdate is null and gain is 0, so the
                    // overlay only redraws the values it already has.
                    if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER && !Sync.IsDedicated)
                    {
                        DebugDrawLocalPlayerSummary(sourceToUpdate, gain);
                    }
                }
            }
        }

        private void DebugDrawLocalPlayerSummary(IMyHazardSource sourceToUpdate, float gain)
        {
            // Keeps the last gain seen for each source, so rows stay visible between the ticks on
            // which that source is updated.
            if (m_gainSummaryDebug == null)
                m_gainSummaryDebug = new Dictionary<IMyHazardSource, float>();
            if (sourceToUpdate != null)
                m_gainSummaryDebug[sourceToUpdate] = gain;

            // Each source gets a row 30 pixels below the previous one, and the source updated this
            // tick is drawn in red.
            for (int index = 0; index < m_sources.Count; ++index)
            {
                var source = m_sources[index];
                if (m_gainSummaryDebug.TryGetValue(source, out float exposure))
                {
                    VRageRender.MyRenderProxy.DebugDrawText2D(new Vector2(20, 50 + index * 30), $"{source.GetType().Name}: {(exposure > 0 ? "+" : "")}{exposure:f2} ({source.StatId.String})", source == sourceToUpdate ? Color.Red : Color.Yellow, 1, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP);

                    if (source is MyRadiationHazardBase block)
                    {
                        block.DebugDraw?.Invoke();
                    }
                }
            }
        }

        public List<Type> GetUpdateStrategies()
        {
            // Lists the nested strategy types whose names SetUpdateStrategy accepts.
            return new List<Type> { typeof(Sources100TicksFixedAndEven), typeof(PlayersAndSourcesStaggered) };
        }

        public List<Type> GetBlockOcclusionStrategies()
        {
            // Returns an empty list when no block radiation source is present.
            return (m_sources.FirstOrDefault(x => x is MyRadiationHazardBlock) as MyRadiationHazardBlock)?.GetOcclusionStrategies() ?? new List<Type>();
        }

        public void SetUpdateStrategy(string tName)
        {
            // Nested types are resolved as "Outer+Nested", so tName must be a bare nested class
            // name; an unknown name leaves the current strategy unchanged.
            Type newTech = Type.GetType(GetType().FullName + "+" + tName);
            if (newTech != null)
            {
                if (Activator.CreateInstance(newTech) is ISourcesUpdateStrategy newStrat)
                    m_sourcesUpdateStrategy = newStrat;
            }
        }

        public void SetBlockOcclusionStrategy(string tName)
        {
            (m_sources.FirstOrDefault(x => x is MyRadiationHazardBlock) as MyRadiationHazardBlock)?.SetOcclusionStrategy(tName);
        }

        private interface ISourcesUpdateStrategy
        {
            bool PickPlayerAndSource(List<MyPlayer> players, List<IMyHazardSource> sources,
                                     out IMyHazardReceiver receiver, out IMyHazardSource source);
        }

        private class PlayersAndSourcesStaggered : ISourcesUpdateStrategy
        {
            public bool PickPlayerAndSource(List<MyPlayer> players, List<IMyHazardSource> sources, out IMyHazardReceiver receiver, out IMyHazardSource source)
            {
                // Example: with 3 players and 4 sources at frame 10, the player index is 10 % 3 =
                // 1 and the source index is (10 / 3) % 4 = 3, so each player is visited for every
                // source in turn.
                if (players[MySession.Static.GameplayFrameCounter % players.Count].Character is MyCharacter character &&
                    character.StatComp is MyCharacterStatComponent receivingComponent)
                {
                    receiver = receivingComponent;
                    source = sources[(MySession.Static.GameplayFrameCounter / players.Count) % sources.Count];
                    return true;
                }
                // Players without a character or a character stat component make the tick idle.
                receiver = null; source = null;
                return false;
            }
        }

        /// <summary>
        /// Ensures all source updates with exposure scaling are updated once per interval with even distribution.
        /// Useful for exponential radiation source calculations.
        /// Interval should not be too high as the source update takes place in a single tick.
        /// </summary>
        private class Sources100TicksFixedAndEven : ISourcesUpdateStrategy
        {
            private readonly PlayersAndSourcesStaggered m_fallback;
            private const int INTERVAL = 100;

            public bool PickPlayerAndSource(List<MyPlayer> players, List<IMyHazardSource> sources,
                                            out IMyHazardReceiver receiver, out IMyHazardSource source)
            {
                // The 100-tick interval is split into one equal group per source; for example, 4
                // sources give 25-tick groups.
                int sourceGroupLength = INTERVAL / sources.Count; // in ticks
                // If there are more players than ticks in a group, not everyone can fit, so
                // staggered scheduling takes over.
                if (players.Count > sourceGroupLength)
                {
                    return (m_fallback ?? new PlayersAndSourcesStaggered())
                        .PickPlayerAndSource(players, sources, out receiver, out source);
                }
                int tickInInterval = MySession.Static.GameplayFrameCounter % INTERVAL;
                int tickInSourceGroup = tickInInterval % sourceGroupLength;
                // Example: 4 sources at frame 1237 gives tick 37, source index 37 / 25 = 1 and
                // player index 12. With 3 sources the groups are 33 ticks long, so tick 99 picks
                // nothing.
                if ((tickInInterval < (sourceGroupLength * sources.Count)) && (tickInSourceGroup < players.Count) &&
                    players[tickInSourceGroup].Character is MyCharacter character &&
                    character.StatComp is MyCharacterStatComponent receivingComponent)
                {
                    receiver = receivingComponent;
                    source = sources[tickInInterval / sourceGroupLength];
                    return true;
                }
                receiver = null; source = null;
                return false;
            }
        }
    }

    /// <summary>
    /// Settings for <see cref="MyHazardExposureComponent"/>
    /// </summary>
    [MyDefinitionType(typeof(MyObjectbuilder_HazardExposureComponentDefinition))]
    public class MyHazardExposureComponentDefinition : MySessionComponentDefinition
    {
        public float SolarRadiationPerSecond;
        public float SourcesIgnoredExposureLowerThreshold;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectbuilder_HazardExposureComponentDefinition)builder;
            // Keeps the solar rate between 0.01 and 100 per second, whatever the object builder
            // holds.
            SolarRadiationPerSecond = MathHelper.Clamp(ob.SolarRadiationPerSecond, 0.01f, 100);
            SourcesIgnoredExposureLowerThreshold = ob.SourcesIgnoredExposureLowerThreshold;
        }
    }
}
