/*
 * Spawns NPC installations on planet surfaces near players on the server, and despawns or respawns
 * them as players leave and return. Each tick, UpdateBeforeSimulation counts down a per-player
 * timer in PlayerTracker and refreshes installation presence through SpawnAreaChecker. When a
 * timer expires, it draws a weighted spawn group from the PrefabSampler matched to the nearest
 * planet, searches a ring of surface points around the player, and passes the placement to
 * SpawnPrefab. InstallationsRegistry keeps one InstallationContainer per installation; it ticks
 * their absence counters, closes unvisited grids, asks SpawnPrefab to rebuild them when a player
 * comes back, and drops them when limits run out. SpawnAreaChecker keeps an AABB tree of static
 * grids and installation markers that blocks spawns near existing structures, and the
 * m_spawnInProgress flag holds off further player-triggered spawns until SpawnPrefab clears it.
 */
using ProtoBuf;
using Sandbox;
using Sandbox.Common;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Planet;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.SessionComponents.Planets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using VRage.Collections;
using VRage.Game;
using VRage.Game.Common;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.Generics;
using VRage.Game.ModAPI;
using VRage.Game.Utils;
using VRage.GameServices;
using VRage.Library.Utils;
using VRage.Math;
using VRage.Network;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using VRageRender;
namespace SpaceEngineers.Game.SessionComponents
{
        /// <summary>
        /// Runs before each simulation step and keeps its saved state in
        /// MyObjectBuilder_PlanetaryEncounters, which Init reads and GetObjectBuilder writes.
        /// </summary>
        [MySessionComponentDescriptor(MyUpdateOrder.BeforeSimulation, 502, typeof(MyObjectBuilder_PlanetaryEncounters))]
        [StaticEventOwner]
        internal class MyPlanetaryEncountersGenerator : MySessionComponentBase
        {
            /// <summary>
            /// Keys are planet tags taken from spawn group settings, matched against planet names
            /// by substring in GetSamplerForPlanet; filled only by LoadData on the server.
            /// </summary>
            private readonly Dictionary<string, PrefabSampler> m_samplerByPlanet = new Dictionary<string, PrefabSampler>();
            /// <summary>
            /// Union of the bounding boxes of every cube grid in a group's first prefab, in prefab
            /// space; filled in LoadData and lazily in GetSurfacePrefabMatrix, then used for
            /// placement and for the free-volume check on respawn.
            /// </summary>
            private Dictionary<MySpawnGroupDefinition, BoundingBox> m_groupBoxesCache = new Dictionary<MySpawnGroupDefinition, BoundingBox>();
            /// <summary>
            /// Holds groups that name no planets; used for any planet whose name matches no key of
            /// m_samplerByPlanet.
            /// </summary>
            private PrefabSampler m_unrestrictedPlanetSampler;
            /// <summary>
            /// Lower bound in meters for the ring radius in SpawnNearPlayer. With a range of 1000
            /// and a player 999 m above the surface, the ring radius would be sqrt(1999) ≈ 44.7, so
            /// it is raised to 100.
            /// </summary>
            private const int MIN_R_FOR_CIRCLE_SAMPLING = 100;
            /// <summary>
            /// Number of times a voxel material mismatch may swap the spawn group within one
            /// SpawnNearPlayer call.
            /// </summary>
            private const int CONSTRAINT_FAILURE_RESAMPLE_ATTEMPTS_MAX = 8;
            /// <summary>
            /// Feedback wrapped once and shared with the registry, the area checker and surface
            /// placement, so all of them log through the same path.
            /// </summary>
            private Action<MyLogSeverity, string> m_feedbackDelegate;
            private PlayerTracker m_playerTracker;
            private SpawnAreaChecker m_areaChecker;
            /// <summary>
            /// Holds 0 or 1 and is changed only with Interlocked.CompareExchange; while it is 1,
            /// UpdateBeforeSimulation starts no timer-triggered spawn.
            /// </summary>
            private int m_spawnInProgress;
            private InstallationsRegistry m_installationsRegistry;
            public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
            {
                base.Init(sessionComponent);
                // Entity events feed the area checker and the registry, which are only used on the
                // server.
                if (Sync.IsServer)
                {
                    MyEntities.OnEntityAdd += OnEntityAdded;
                    MyEntities.OnEntityRemove += OnEntityRemoved;
                }
                var settings = MySession.Static.Settings;
                m_feedbackDelegate = Feedback;
                // The registry is built first because the area checker queries it for presence
                // updates and lock checks.
                m_installationsRegistry = new InstallationsRegistry(m_feedbackDelegate, SpawnPrefab, settings.PlanetaryEncounterDespawnTimeout);
                m_areaChecker = new SpawnAreaChecker(m_installationsRegistry,
                    settings.PlanetaryEncounterExistingStructuresRange,
                    settings.PlanetaryEncounterAreaLockdownRange,
                    settings.PlanetaryEncounterPresenceRange,
                    m_feedbackDelegate);
                // Both handlers are assigned before the saved installations are loaded below, so
                // every loaded installation also gets its marker in the area checker.
                m_installationsRegistry.OnInstallationAdded = inst =>
                {
                    // The marker is a 20 m box around the stored position rather than the grids'
                    // bounds. A despawned, Closed installation therefore still locks its area and
                    // still detects returning players.
                    BoundingBoxD boundingBox = new BoundingBoxD(inst.Data.Position - new Vector3D(10, 10, 10),
                        inst.Data.Position + new Vector3D(10, 10, 10));
                    m_areaChecker.RegisterStaticObject(inst, boundingBox);
                };
                m_installationsRegistry.OnInstallationRemoved = inst =>
                {
                    m_areaChecker.UnRegisterStaticObject(inst);
                };
                // players part
                float timerBoundLower = settings.PlanetaryEncounterTimerMin;
                // Random.Next throws when its lower bound exceeds the upper one, so the upper
                // bound is raised to at least the lower one; equal bounds give a fixed interval.
                float timerBoundHigher = Math.Max(timerBoundLower, settings.PlanetaryEncounterTimerMax);
                float timerSessionFirst = settings.PlanetaryEncounterTimerFirst;
                // Settings are in minutes; PlayerTracker converts them to ticks.
                m_playerTracker = new PlayerTracker(timerBoundLower, timerBoundHigher, timerSessionFirst);
                // load known installations
                foreach (var existingInstallation in ((MyObjectBuilder_PlanetaryEncounters) sessionComponent).Installations)
                {
                    // Each saved record becomes either Spawned or Closed, depending on whether it
                    // still lists grid ids.
                    m_installationsRegistry.CreateInstallationFromOB(existingInstallation);
                }
            }
            public override MyObjectBuilder_SessionComponent GetObjectBuilder()
            {
                var ob = (MyObjectBuilder_PlanetaryEncounters)base.GetObjectBuilder();
                // Includes Closed installations, so despawned installations and their absence
                // counters survive a save and reload.
                ob.Installations = m_installationsRegistry.GetInstallationsData();
                return ob;
            }
            public override void LoadData()
            {
                // Clients build no samplers; all sampling and spawning happen on the server.
                if (!Sync.IsServer)
                    return;
                m_unrestrictedPlanetSampler = new PrefabSampler();
                HashSet<MySpawnGroupDefinition> unrestricted = new HashSet<MySpawnGroupDefinition>();
                foreach (var group in MyDefinitionManager.Static.GetSpawnGroupDefinitions())
                {
                    if (group.IsPlanetaryEncounter)
                    {
                        // Only the group's first prefab is checked and measured; a group failing
                        // the check is reported and left out of every sampler.
                        if (CheckGroupDefinition(group, out var prefab))
                        {
                            if (!m_groupBoxesCache.ContainsKey(group))
                            {
                                // Starting from an invalid box lets the first Include set it, so
                                // the result is exactly the union of all grids.
                                BoundingBox bb = BoundingBox.CreateInvalid();
                                foreach (var gridOb in prefab.CubeGrids)
                                {
                                    bb.Include(gridOb.CalculateBoundingBox());
                                }
                                m_groupBoxesCache.Add(group, bb);
                            }
                            // The prefab definition is released once its box is cached;
                            // SpawnPrefab loads it again when it spawns.
                            prefab.Unload();
                            // A null or empty planet list makes the group unrestricted, since the
                            // null-conditional comparison is false for null.
                            if (group.PlanetaryInstallationSettings.Planets?.Count > 0)
                            {
                                foreach (var candidate in group.PlanetaryInstallationSettings.Planets)
                                {
                                    if (!m_samplerByPlanet.ContainsKey(candidate))
                                    {
                                        m_samplerByPlanet.Add(candidate, new PrefabSampler());
                                    }
                                    // A group tagged with several planets is added to each of
                                    // their samplers, each with its own cumulative weights.
                                    m_samplerByPlanet[candidate].AccountSpawnGroup(group);
                                }
                            }
                            else
                            {
                                unrestricted.Add(group);
                                m_unrestrictedPlanetSampler.AccountSpawnGroup(group);
                            }
                        }
                        else
                        {
                            Feedback(MyLogSeverity.Warning, $"Spawn group {group.DisplayNameText} was skipped");
                        }
                    }
                }
                // Unrestricted groups are appended only after the loop so that samplers created by
                // groups later in the definition order also get them. They end up after the
                // planet-specific groups in each planet sampler, which therefore draws from both
                // sets.
                foreach (var group in unrestricted)
                {
                    foreach (var sampler in m_samplerByPlanet.Values)
                    {
                        sampler.AccountSpawnGroup(group);
                    }
                }
            }
            protected override void UnloadData()
            {
                m_unrestrictedPlanetSampler = null;
                m_samplerByPlanet.Clear();
                m_groupBoxesCache.Clear();
                // Removing handlers that were never added, as on a client, has no effect in C#.
                MyEntities.OnEntityAdd -= OnEntityAdded;
                MyEntities.OnEntityRemove -= OnEntityRemoved;
                m_areaChecker?.OnUnloadData();
                m_installationsRegistry?.OnUnloadData();
                Session = null;
            }
            public override void UpdateBeforeSimulation()
            {
                base.UpdateBeforeSimulation();
                // Nothing happens on clients, or when the feature flag or the session setting is
                // off.
                if (!Sync.IsServer || !MyFakes.PLANETARY_INSTALLATIONS_WIP_FEATURE || !MySession.Static.Settings.EnablePlanetaryEncounters)
                {
                    return;
                }
                // Pending player removals are applied and new players added before the enumeration
                // below, so its key set stays fixed for the whole loop.
                m_playerTracker.AccountPlayers();
                // The registry first increments absence counters; the presence updates in the loop
                // then zero those near players. A Closed installation near a player therefore
                // reads 0 on the next tick and respawns.
                m_installationsRegistry.UpdateBeforeSimulation();
                // TickPlayer and AdvanceTimer change trigger objects in place and RemovePlayer
                // only queues, so the dictionary is never modified while its keys are enumerated.
                var e = m_playerTracker.PlayerTriggers.Keys.GetEnumerator();
                while (e.MoveNext())
                {
                    long id = e.Current;
                    int timeLeft = m_playerTracker.TickPlayer(id);
                    // Presence is refreshed for every tracked player on every tick, whatever the
                    // timer says. Both the controlled entity and the character count when they
                    // differ, as when the character sits in a cockpit.
                    if (TryGetPlayerEntities(id, out var controlledEntity, out var character))
                    {
                        m_areaChecker.UpdatePlayerPresence(controlledEntity.PositionComp.GetPosition());
                        if (!ReferenceEquals(controlledEntity, character) && character != null)
                        {
                            m_areaChecker.UpdatePlayerPresence(character.PositionComp.GetPosition());
                        }
                    }
                    // The countdown keeps running while a spawn is in progress, so timeLeft can go
                    // negative; the trigger then fires on the first tick after the flag clears.
                    if (m_spawnInProgress != 1 && timeLeft <= 0)
                    {
                        if (controlledEntity != null)
                        {
                            // The timer is advanced before the PCU and memory checks, so a skipped
                            // spawn still waits a full interval. It is added to the current value:
                            // a timer at -100 plus a drawn 20000 leaves 19900 ticks.
                            m_playerTracker.AdvanceTimer(id);
                            if (!MySession.Static.NPCBlockLimits.HasRemainingPCU(false))
                            {
                                Feedback(MyLogSeverity.Info, $"Exhausted NPC PCUs. Installation will not spawn.");
                            }
                            else
                            {
                                if (MySandboxGame.Static.LimitNPCsOnLowMemory)
                                {
                                    Feedback(MyLogSeverity.Info, $"Low Memory. Installation will not spawn.");
                                }
                                else
                                {
                                    SpawnAroundPosition(controlledEntity.PositionComp.GetPosition());
                                }
                            }
                        }
                        else
                        {
                            // A player with no controlled entity is dropped; AccountPlayers can
                            // track them again on a later scan of online players, with a new
                            // timer.
                            m_playerTracker.RemovePlayer(id);
                        }
                    }
                }
            }
            public void SpawnAroundPosition(Vector3D basePosition)
            {
                // The nearest planet decides both the sampler and the placement surface.
                var planet = MyGamePruningStructure.GetClosestPlanet(basePosition);
                if (planet == null)
                {
                    Feedback(MyLogSeverity.Error, $"Could not get planet at position {basePosition}");
                    return;
                }
                var sampler = GetSamplerForPlanet(planet);
                // Returns null only when the chosen sampler holds no groups.
                var sg_group = sampler.PickRandomSpawnGroup();
                if (sg_group != null)
                {
                    int range = MySession.Static.Settings.PlanetaryEncounterDesiredSpawnRange;
                    // A positive override takes precedence over the session setting and is
                    // truncated to whole meters.
                    if (MyFakes.PLANETARY_INSTALLATIONS_SPAWN_RANGE_OVERRIDE > 0f){ range = (int)MyFakes.PLANETARY_INSTALLATIONS_SPAWN_RANGE_OVERRIDE; }
                    SpawnNearPlayer(sg_group, basePosition, range, planet, sampler); // attempt to spawn
                }
                else
                {
                    Feedback(MyLogSeverity.Error, $"Could not get prefab for planet '{planet.Name}'");
                }
            }
            /// <summary>
            /// Skips the player timer, the area lock and the planet whitelist; only the voxel
            /// material rule is applied, and even that can be turned off by a flag.
            /// </summary>
            public void DebugSpawnAtCrosshair(Vector3D surfPoint, string forcedSubtype)
            {
                MySpawnGroupDefinition group;
                // An unknown or empty subtype falls back to a random group for the planet under
                // the point.
                if (!string.IsNullOrEmpty(forcedSubtype) && MyDefinitionManager.Static.TryGetSpawnGroupDefinition(forcedSubtype, out var candidate))
                {
                    group = candidate;
                }
                else
                {
                    group = GetSamplerForPosition(surfPoint)?.PickRandomSpawnGroup();
                }
                if (group != null)
                {
                    MyPlanet planet = MyGamePruningStructure.GetClosestPlanet(surfPoint);
                    if (planet != null)
                    {
                        if (!MyFakes.PLANETARY_INSTALLATIONS_IGNORE_VOXEL_CONSTRAINTS && !m_areaChecker.IsMaterialAllowed(surfPoint, group, planet))
                        {
                            return;
                        }
                        if (GetSurfacePrefabMatrix(planet, surfPoint, group, out var wm))
                        {
                            // Sets the flag so that timer-triggered spawns wait for this spawn's
                            // completion callback.
                            Interlocked.CompareExchange(ref m_spawnInProgress, 1, 0);
                            var installation = m_installationsRegistry.CreateInstallation(group, wm);
                            SpawnPrefab(installation, wm);
                        }
                    }
                }
            }
            private PrefabSampler GetSamplerForPosition(Vector3D basePosition)
            {
                var planet = MyGamePruningStructure.GetClosestPlanet(basePosition);
                // Returns null when no planet is found, which makes the caller skip the spawn.
                return planet != null ? GetSamplerForPlanet(planet) : null;
            }
            private PrefabSampler GetSamplerForPlanet(MyPlanet planet)
            {
                // The first key, in dictionary enumeration order, whose text occurs in the planet
                // name wins. A planet whose name contains two tags uses only one of their
                // samplers.
                foreach (var key in m_samplerByPlanet.Keys)
                {
                    if (planet.Name.Contains(key))
                    {
                        return m_samplerByPlanet[key];
                    }
                }
                // The fallback also covers planets when no group in the session names any planet.
                return m_unrestrictedPlanetSampler;
            }
            #region spawning
            private void SpawnNearPlayer(MySpawnGroupDefinition first, Vector3D basePosition, float preferredDistance, MyPlanet planet, PrefabSampler sampler)
            {
                Feedback(MyLogSeverity.Debug, $"Attempting to spawn planetary installation '{first.Prefabs[0].SubtypeId}' at '{planet.Name}'");
                // The closest surface point is the centre of the search ring and the origin of the
                // local surface frame.
                Vector3D surfPosition = planet.GetClosestSurfacePointGlobal(basePosition);
                // The squared distance from the player to that surface point, which is the
                // player's height above it.
                double playerDistance = (surfPosition - basePosition).LengthSquared();
                double base_spawnRangeSqr = Math.Pow(preferredDistance, 2);
                // By Pythagoras, a ring of this radius on the surface lies at preferredDistance
                // from the player. With a range of 1000 and a height of 600, the radius is
                // sqrt(1000000 - 360000) = 800.
                double newBase_spawnRangeSqr = base_spawnRangeSqr - playerDistance;
                if (newBase_spawnRangeSqr < 0)
                {
                    Feedback(MyLogSeverity.Debug, $"Player elevation is higher than desired spawn range");
                    return;
                }
                double newBase_spawnRange = Math.Sqrt(newBase_spawnRangeSqr);
                newBase_spawnRange = Math.Max(MIN_R_FOR_CIRCLE_SAMPLING, newBase_spawnRange);
                // The normal points away from the planet centre; tangent and bitangent span the
                // plane that touches the surface at surfPosition.
                Vector3D normal = (surfPosition - planet.PositionComp.GetPosition()).Normalized();
                Vector3D tangent = Vector3D.CalculatePerpendicularVector(normal);
                Vector3D bitangent = Vector3D.Cross(normal, tangent);
                // A random phase rotates the ring on each attempt, so repeated triggers try
                // different directions.
                double phaseShift = MyUtils.GetRandomDouble(0, MathHelperD.TwoPi);
                int exclusiveAreaHits = 0;
                int constraintFailedResampleAttemptsLeft = CONSTRAINT_FAILURE_RESAMPLE_ATTEMPTS_MAX;
                int surfPointsSampled = 0;
                // The first pass steps around the ring in quarter turns; the second pass repeats
                // them shifted by 45 degrees, filling the gaps.
                for (double tilt = 0; tilt <= MathHelperD.PiOver4; tilt += MathHelperD.PiOver4)
                {
                    for (double angle = 0; angle < MathHelperD.TwoPi; angle += MathHelperD.PiOver2)
                    {
                        // The candidate lies in the tangent plane, off the curved surface; the
                        // next steps project it back onto the planet.
                        Vector3D candidate = surfPosition +
                                             tangent * Math.Cos(phaseShift + tilt + angle) * newBase_spawnRange +
                                             bitangent * Math.Sin(phaseShift + tilt + angle) * newBase_spawnRange;
                        if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW)
                        {
                            if (MyFakes.PLANETARY_INSTALLATIONS_DRAW_SURFACE_CHECKS)
                            {
                                MyRenderProxy.DebugDrawArrow3D(candidate, candidate + normal * 30d, Color.Aqua, Color.Blue, false, 0.1, $"pt: {surfPointsSampled}");
                            }
                        }
                        surfPointsSampled++;
                        Vector3D validSurfacePoint = planet.GetClosestSurfacePointGlobal(candidate);
                        // Locked points are only counted, for the final log message.
                        if (m_areaChecker.IsSpawnAreaLocked(validSurfacePoint))
                        {
                            ++exclusiveAreaHits;
                            continue;
                        }
                        if (!MyFakes.PLANETARY_INSTALLATIONS_IGNORE_VOXEL_CONSTRAINTS)
                        {
                            // A planet whitelist failure ends the whole attempt; no other group is
                            // tried for this planet.
                            if (!m_areaChecker.IsPlanetAllowed(first, planet))
                            {
                                return;
                            }
                            if (!m_areaChecker.IsMaterialAllowed(validSurfacePoint, first, planet))
                            {
                                // Post-decrement allows exactly eight group swaps (at 8 down to
                                // 1). After that, material failures just skip the point and keep
                                // the last group.
                                if (constraintFailedResampleAttemptsLeft-- <= 0)
                                {
                                    continue;
                                }
                                Feedback(MyLogSeverity.Debug, $"Constraints failed for the current prefab, resampling (attempts left: {constraintFailedResampleAttemptsLeft})");
                                // The new group applies from the next candidate point; the point
                                // that failed is not tried again.
                                first = sampler.PickRandomSpawnGroup();
                                Feedback(MyLogSeverity.Debug, $"Spawn group changed to '{first.Id.SubtypeName}'");
                                continue;
                            }
                        }
                        // With the batch test flag, every point gets a fresh group and spawning
                        // continues at every placeable point instead of stopping after the first.
                        if (MyFakes.PLANETARY_INSTALLATIONS_WIP_BATCH_SPAWN_TEST)
                        {
                            first = sampler.PickRandomSpawnGroup();
                        }
                        // Placement can still reject the point, for example for terrain or free
                        // volume; the loop then moves on.
                        if (GetSurfacePrefabMatrix(planet, validSurfacePoint, first, out var wm))
                        {
                            // The flag is set before spawning and cleared by SpawnPrefab on
                            // failure or in its completion callback.
                            Interlocked.CompareExchange(ref m_spawnInProgress, 1, 0);
                            var installation = m_installationsRegistry.CreateInstallation(first, wm);
                            SpawnPrefab(installation, wm);
                            if (!MyFakes.PLANETARY_INSTALLATIONS_WIP_BATCH_SPAWN_TEST)
                            {
                                if (exclusiveAreaHits > 0)
                                {
                                    Feedback(MyLogSeverity.Debug, $"Spawn skipped due to area occupation ({exclusiveAreaHits})");
                                }
                                return;
                            }
                        }
                    }
                }
                // Reached only when no point could be placed, or in batch mode.
                if (exclusiveAreaHits > 0)
                {
                    Feedback(MyLogSeverity.Debug, $"Spawn skipped due to area occupation ({exclusiveAreaHits})");
                }
            }
            private bool CheckGroupDefinition(MySpawnGroupDefinition group, out MyPrefabDefinition prefab)
            {
                prefab = null;
                // A null or empty prefab list fails here, because the null-conditional comparison
                // yields false.
                if (!(group.Prefabs?.Count > 0))
                {
                    Feedback(MyLogSeverity.Error, $"Spawn group must have at least one prefab");
                    return false;
                }
                // Only the first prefab is validated, matching SpawnPrefab, which spawns only the
                // first prefab.
                prefab = MyDefinitionManager.Static.GetPrefabDefinition(group.Prefabs[0].SubtypeId);
                if (prefab.CubeGrids.Length == 0)
                {
                    Feedback(MyLogSeverity.Error, $"Prefab must have at least one cube grid");
                    return false;
                }
                return true;
            }
            private bool GetSurfacePrefabMatrix(MyPlanet planet, Vector3D surfPoint, MySpawnGroupDefinition group, out MatrixD wm)
            {
                // cache BB for spawngroup
                if (!m_groupBoxesCache.ContainsKey(group))
                {
                    // Lazily covers groups not measured in LoadData, such as non-encounter groups
                    // forced through DebugSpawnAtCrosshair.
                    if (CheckGroupDefinition(group, out var theprefab))
                    {
                        BoundingBox bb = BoundingBox.CreateInvalid();
                        foreach (var gridOb in theprefab.CubeGrids)
                        {
                            bb.Include(gridOb.CalculateBoundingBox());
                        }
                        m_groupBoxesCache.Add(group, bb);
                    }
                    else
                    {
                        wm = default;
                        return false;
                    }
                    
                }
                var aabb = m_groupBoxesCache[group];
                // debug rotation for testing orientation
                MatrixD? rotOverride = null;
                // Any nonzero override among the three angles builds a fixed rotation; otherwise
                // null leaves orientation to the placement logic.
                if (MyFakes.PLANETARY_INSTALLATIONS_SPAWN_YAW_OVERRIDE != 0f ||
                    MyFakes.PLANETARY_INSTALLATIONS_SPAWN_PITCH_OVERRIDE != 0f ||
                    MyFakes.PLANETARY_INSTALLATIONS_SPAWN_ROLL_OVERRIDE != 0f)
                {
                    rotOverride = MatrixD.CreateFromYawPitchRoll(MyFakes.PLANETARY_INSTALLATIONS_SPAWN_YAW_OVERRIDE, MyFakes.PLANETARY_INSTALLATIONS_SPAWN_PITCH_OVERRIDE, MyFakes.PLANETARY_INSTALLATIONS_SPAWN_ROLL_OVERRIDE);
                }
                // The cached box is in prefab space; TryGetPlacementMatrix decides the final pose
                // from it and from the group's installation settings.
                return MyPlanetSurfacePlacement.TryGetPlacementMatrix(planet, surfPoint, aabb, group.PlanetaryInstallationSettings, out wm, m_feedbackDelegate, rotOverride);
            }
            private void Feedback(MyLogSeverity level, string msg)
            {
                // Always logged; the chat copy goes only to a local human player and only when the
                // chat flag is set.
                MyLog.Default.Log(level, msg);
                if(MyFakes.PLANETARY_INSTALLATIONS_DEBUG_TO_CHAT)
                    if (MySession.Static?.LocalHumanPlayer?.Identity != null)
                    {
                        MyHud.Chat.ShowMessageColoredSP(msg, ChatChannel.Advert, MySession.Static.LocalHumanPlayer.Identity.IdentityId, new ChatMessageCustomData("Installations Spawner"));
                    }
            }
            #endregion
            private void SpawnPrefab(InstallationContainer installation, MatrixD? worldMatrix)
            {
                // The group is looked up by its stored subtype name, so saved installations
                // respawn without holding a definition reference.
                MyDefinitionId bpId = new MyDefinitionId(typeof(MyObjectBuilder_SpawnGroupDefinition), installation.Data.SpawnGroupSubtype);
                if (MyDefinitionManager.Static.GetDefinition(bpId) is MySpawnGroupDefinition sgDefinition)
                {
                    // resolve spawning settings from the definition
                    if (!sgDefinition.TryGetOwnerId(out var ownerId))
                    {
                        // Every failure path marks the installation for removal and clears the
                        // spawn flag, so timer-triggered spawns can resume.
                        Feedback(MyLogSeverity.Error, $"SpawnPlanetaryInstallation failed: couldn't resolve ownership for spawn group '{sgDefinition.Id.SubtypeName}'");
                        m_installationsRegistry.MarkForRemoval(installation);
                        Interlocked.CompareExchange(ref m_spawnInProgress, 0, 1);
                        return;
                    }
                    MatrixD resolvedMatrix;
                    if (worldMatrix != null)
                    {
                        resolvedMatrix = worldMatrix.Value;
                    }
                    else
                    {
                        // Respawn path from the registry: the pose is rebuilt from the stored
                        // quaternion and position.
                        resolvedMatrix = MatrixD.CreateFromQuaternion(installation.Data.Orientation);
                        resolvedMatrix.Translation = installation.Data.Position;
                        if (m_groupBoxesCache.TryGetValue(sgDefinition, out var bb))
                        {
                            // The free-volume check keeps a respawn from overlapping something
                            // built in the meantime. It is skipped when no box is cached for the
                            // group.
                            MyOrientedBoundingBoxD queryBb = new MyOrientedBoundingBoxD(bb, resolvedMatrix);
                            if (!MyPlanetSurfacePlacement.CheckFreeVolume(ref queryBb, m_feedbackDelegate))
                            {
                                m_installationsRegistry.MarkForRemoval(installation);
                                Interlocked.CompareExchange(ref m_spawnInProgress, 0, 1);
                                return;
                            }
                        }
                    }
                    Feedback(MyLogSeverity.Info, $"Prefab spawn scheduled for spawn group '{sgDefinition.Id.SubtypeName}' at position: {resolvedMatrix.Translation}");
                    List<MyCubeGrid> createdGrids = new List<MyCubeGrid>();
                    Stack<Action> callback = new Stack<Action>();
                    // Paint comes either from the spawn group's color replacement or from a random
                    // color, depending on RandomizedPaint.
                    SpawningOptions spawningOptions = SpawningOptions.SpawnRandomCargo | SpawningOptions.SetAuthorship | SpawningOptions.UseOnlyWorldMatrix;
                    if (!sgDefinition.RandomizedPaint)
                    {
                        spawningOptions |= SpawningOptions.ReplaceColor;
                    }
                    else
                    {
                        spawningOptions |= SpawningOptions.SetRandomColor;
                    }
                    if (sgDefinition.EnableNpcResources)
                    {
                        spawningOptions |= SpawningOptions.EnableNPCResources;
                    }
                    if (sgDefinition.Prefabs.Count > 0)
                    {
                        // Only the first prefab is spawned. The callback pushed below is handed to
                        // the prefab manager in the stack and runs once the grids exist.
                        var spawnedPrefab = sgDefinition.Prefabs[0];
                        // onComplete callbacks stack
                        callback.Push(delegate
                        {
                            MyEntity staticGrid = null;
                            List<long> associatedGridIds = new List<long>();
                            foreach (var grid in createdGrids)
                            {
                                // The static grid serves only as a test for registration; all
                                // created grid ids are recorded, static or not.
                                if (grid.IsStatic)
                                {
                                    staticGrid = grid;
                                }
                                Feedback(MyLogSeverity.Debug, $"Installation '{spawnedPrefab.SubtypeId}' got the grid '{grid.DebugName}'");
                                associatedGridIds.Add(grid.EntityId);
                            }
                            if (staticGrid != null)
                            {
                                // Registers the grids and moves the container to Spawned only when
                                // at least one static grid exists; otherwise the container keeps
                                // its requested state and records no grids.
                                m_installationsRegistry.OnInstallationSpawned(installation, associatedGridIds);
                                Feedback(MyLogSeverity.Info, $"Installation '{spawnedPrefab.SubtypeId}' has spawned {associatedGridIds.Count} grid(s), remaining PCU: {MySession.Static?.NPCBlockLimits.Pirate.PCU}");
                            }
                            else
                            {
                                Feedback(MyLogSeverity.Debug, $"Installation '{spawnedPrefab.SubtypeId}' does not have any static grids and would not be registered");
                            }
                            // Releases the prefab definition again, as LoadData does after
                            // measuring it.
                            MyDefinitionManager.Static.GetPrefabDefinition(spawnedPrefab.SubtypeId).Unload();
                            MySpawnGroupDefinition.OnSpawnGroupGridsCreated?.Invoke(createdGrids, sgDefinition, ownerId);
                            // Clears the flag only on completion, so one spawn covers the whole
                            // asynchronous prefab creation.
                            Interlocked.CompareExchange(ref m_spawnInProgress, 0, 1);
                        });
                        // Only translation, forward and up are taken from the matrix, so any scale
                        // in it is dropped.
                        MyPrefabManager.Static.SpawnPrefab(createdGrids, spawnedPrefab.SubtypeId, resolvedMatrix.Translation, (Vector3)resolvedMatrix.Forward, (Vector3)resolvedMatrix.Up, default(Vector3), default(Vector3), null, null, spawningOptions, ownerId, true, callback);
                    }
                }
                else
                {
                    Feedback(MyLogSeverity.Error, $"SpawnPlanetaryInstallation failed: spawn group '{installation.Data.SpawnGroupSubtype}' was not found");
                    m_installationsRegistry.MarkForRemoval(installation);
                    Interlocked.CompareExchange(ref m_spawnInProgress, 0, 1);
                }
            }
            private void OnEntityAdded(MyEntity entity)
            {
                if(!(entity is IMyCubeGrid grid))
                    return;
                // Every grid is watched for static changes, so a grid made static later still
                // enters the area tree.
                grid.OnIsStaticChanged += OnGridIsStaticChanged;
                if (grid.IsStatic)
                {
                    // The AABB is taken once, at registration.
                    m_areaChecker.RegisterStaticObject(entity, grid.PositionComp.WorldAABB);
                }
            }
            private void OnEntityRemoved(MyEntity entity)
            {
                if (!(entity is IMyCubeGrid grid))
                    return;
                grid.OnIsStaticChanged -= OnGridIsStaticChanged;
                // Unregistering first keeps the tree in step; the registry then decides whether
                // the loss closes or removes an installation.
                m_areaChecker.UnRegisterStaticObject(entity);
                m_installationsRegistry.OnEntityRemoved(grid.EntityId);
            }
            private void OnGridIsStaticChanged(IMyCubeGrid grid, bool isStatic)
            {
                if (isStatic)
                {
                    // Keeps the tree holding exactly the grids that are currently static.
                    m_areaChecker.RegisterStaticObject(grid, grid.PositionComp.WorldAABB);
                }
                else
                {
                    m_areaChecker.UnRegisterStaticObject(grid);
                }
            }
            private bool TryGetPlayerEntities(long id, out MyEntity controlledEntity, out MyEntity character)
            {
                // The key is an identity id, so it is first mapped to a player id before the
                // player is looked up.
                if (Sync.Players.TryGetPlayerId(id, out var playerId)
                    && Sync.Players.TryGetPlayerById(playerId, out var player))
                {
                    controlledEntity = player?.Controller.ControlledEntity?.Entity as MyEntity;
                    character = player?.Character;
                    // True only when something is controlled; the character can still be null, and
                    // the caller checks for that.
                    return controlledEntity != null;
                }
                character = null;
                controlledEntity = null;
                return false;
            }
            #region containers
            /// <summary>
            /// Weighted random picker: each group's Frequency is its weight, stored as running
            /// totals in insertion order.
            /// </summary>
            private class PrefabSampler
            {
                private readonly List<float> m_spawnGroupCumulativeFrequencies = new List<float>();
                private readonly List<MySpawnGroupDefinition> m_spawnGroups = new List<MySpawnGroupDefinition>();
                private float m_spawnGroupTotalFrequencies;
                public void AccountSpawnGroup(MySpawnGroupDefinition spawnGroup)
                {
                    // Frequencies 2, 1 and 3 give cumulative values [2, 3, 6] and a total of 6.
                    m_spawnGroupTotalFrequencies += spawnGroup.Frequency;
                    m_spawnGroupCumulativeFrequencies.Add(m_spawnGroupTotalFrequencies);
                    m_spawnGroups.Add(spawnGroup);
                }
                public MySpawnGroupDefinition PickRandomSpawnGroup()
                {
                    if (m_spawnGroupCumulativeFrequencies.Count == 0)
                    {
                        return null;
                    }
                    // With [2, 3, 6], a value of 2.5 selects index 1. If that group is disabled,
                    // the scan moves on to index 2, so a disabled entry's share falls to the next
                    // enabled one.
                    float value = MyUtils.GetRandomFloat(0, m_spawnGroupTotalFrequencies);
                    int index;
                    for (index = 0; index < m_spawnGroupCumulativeFrequencies.Count; index++)
                    {
                        if (value <= m_spawnGroupCumulativeFrequencies[index] && m_spawnGroups[index].Enabled)
                        {
                            break;
                        }
                    }
                    if (index >= m_spawnGroupCumulativeFrequencies.Count)
                    {
                        // When no enabled entry qualifies, the last entry is returned whether it
                        // is enabled or not.
                        index = m_spawnGroupCumulativeFrequencies.Count - 1;
                    }
                    return m_spawnGroups[index];
                }
            }
            /// <summary>
            /// States run SpawnInProgress, then Spawned once grids exist, then DespawnInProgress
            /// when players stay away, then Closed when the last grid is gone, and back to
            /// SpawnInProgress on respawn.
            /// </summary>
            private enum InstallationState
            {
                SpawnInProgress,
                Spawned,
                Closed,
                DespawnInProgress,
            }

            private class InstallationContainer
            {
                /// <summary>
                /// The saved record; State is not stored in it and is rebuilt on load from whether
                /// grid ids remain.
                /// </summary>
                public MyInstallation Data;
                public InstallationState State { get; private set; }
                public void OnClosed()
                {
                    // Clearing the grid list makes the record save as Closed, so it loads as
                    // Closed.
                    Data.AssociatedGrids.Clear();
                    State = InstallationState.Closed;
                }
                public void OnSpawned(List<long> associatedGrids)
                {
                    // Copies the ids into a new serializable list instead of holding the caller's
                    // list.
                    Data.AssociatedGrids = new MySerializableList<long>(associatedGrids);
                    State = InstallationState.Spawned;
                }
                public void OnDespawnRequested()
                {
                    State = InstallationState.DespawnInProgress;
                }
                public void OnSpawnRequested()
                {
                    State = InstallationState.SpawnInProgress;
                }
            }

            /// <summary>
            /// Owns every installation container. Removals are queued in m_toRemove and applied at
            /// the start of the next UpdateBeforeSimulation, so MarkForRemoval can be called while
            /// m_installations is being enumerated.
            /// </summary>
            private class InstallationsRegistry
            {
                /// <summary>
                /// Set by the generator to add or remove each installation's marker in the area
                /// checker.
                /// </summary>
                public Action<InstallationContainer> OnInstallationAdded;
                public Action<InstallationContainer> OnInstallationRemoved;
                /// <summary>
                /// A spawned installation despawns once its absence counter exceeds this, about a
                /// second without a player in range at 60 ticks per second.
                /// </summary>
                private const int DESPAWN_DELAY_TICKS = 60;
                private readonly Action<MyLogSeverity, string> m_logger;
                private readonly List<InstallationContainer> m_installations = new List<InstallationContainer>();
                private readonly StringBuilder m_debugDrawSb = new StringBuilder();
                private readonly HashSet<InstallationContainer> m_toRemove = new HashSet<InstallationContainer>();
                /// <summary>
                /// Minutes become ticks at 3600 per minute; 30 minutes gives 108000.
                /// </summary>
                private readonly int m_removalTicks; 
                /// <summary>
                /// The generator's SpawnPrefab, called here with a null matrix so the stored pose
                /// is used.
                /// </summary>
                private readonly Action<InstallationContainer, MatrixD?> m_prefabSpawner;
                public InstallationsRegistry(Action<MyLogSeverity, string> logger, Action<InstallationContainer, MatrixD?> prefabSpawner, float removeAfterMinutes)
                {
                    m_logger = logger;
                    m_removalTicks = (int) (removeAfterMinutes * 60 * 60);
                    m_prefabSpawner = prefabSpawner;
                }

                public bool IsInstallation(MyCubeGrid grid)
                {
                    // A linear scan over every installation's grid list.
                    foreach (var installation in m_installations)
                    {
                        if (installation.Data.AssociatedGrids.Contains(grid.EntityId))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                public void CreateInstallationFromOB(MyInstallation installation)
                {
                    // Copies the loaded fields into a new record, including the absence counter,
                    // so the absence timing carries over across saves.
                    MyInstallation data = new MyInstallation()
                    {
                        SpawnGroupSubtype = installation.SpawnGroupSubtype,
                        Orientation = installation.Orientation,
                        Position = installation.Position,
                        AbsenceTickCounter = installation.AbsenceTickCounter,
                        AssociatedGrids = new MySerializableList<long>(installation.AssociatedGrids),
                    };
                    InstallationContainer container = new InstallationContainer()
                    {
                        Data = data,
                    };
                    // A nonzero Id with an empty grid list is taken as the installation's single
                    // grid id.
                    if (installation.AssociatedGrids.Count == 0 && installation.Id != 0)
                        data.AssociatedGrids.Add(installation.Id);
                    if (data.AssociatedGrids.Count > 0){ // verification pass will delete if missing
                        container.OnSpawned(data.AssociatedGrids);
                    }
                    else{ // prefab should respawn on the next check, if the area is clear
                        container.OnClosed();
                    }
                    AddInstallation(container);
                }
                public void OnInstallationSpawned(InstallationContainer installation, List<long> associatedGrids)
                {
                    installation.OnSpawned(associatedGrids);
                }
                public InstallationContainer CreateInstallation(MySpawnGroupDefinition spawnGroupDefinition, MatrixD wm)
                {
                    // setup
                    Quaternion quat = Quaternion.CreateFromRotationMatrix(wm);
                    // The rotation is stored as a quaternion so a later respawn can rebuild the
                    // same pose.
                    MyInstallation data = new MyInstallation()
                    {
                        SpawnGroupSubtype = spawnGroupDefinition.Id.SubtypeName,
                        Orientation = quat,
                        Position = wm.Translation,
                    };
                    InstallationContainer container = new InstallationContainer()
                    {
                        Data = data
                    };
                    // Stays in SpawnInProgress until the completion callback reports grids.
                    container.OnSpawnRequested();
                    AddInstallation(container);
                    return container;
                }
                private void AddInstallation(InstallationContainer installation)
                {
                    // The claim-timer subscription is made when the first installation arrives;
                    // ApplyRemoval and OnUnloadData undo it.
                    if (m_installations.Count == 0)
                    {
                        MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted += OnClaimCountdownStarted;
                    }
                    // The added callback runs before the list insert, so the area marker exists as
                    // soon as the installation does.
                    OnInstallationAdded?.Invoke(installation);
                    m_installations.Add(installation);
                }
                public void OnEntityRemoved(long entityId)
                {
                    foreach (InstallationContainer installation in m_installations)
                    {
                        // A grid id is removed from whichever installation lists it.
                        if (installation.Data.AssociatedGrids.Remove(entityId))
                        {
                            m_logger?.Invoke(MyLogSeverity.Debug, $"Installation '{installation.Data.SpawnGroupSubtype}' grid {entityId} was closed");
                            if (installation.Data.AssociatedGrids.Count == 0)
                            {
                                // Losing the last grid outside a despawn, for example by
                                // destruction, removes the installation for good. During a despawn
                                // it only becomes Closed and is kept for a later respawn.
                                if (installation.State != InstallationState.DespawnInProgress)
                                {
                                    m_logger?.Invoke(MyLogSeverity.Debug, $"No grids left, removing Installation '{installation.Data.SpawnGroupSubtype}'");
                                    MarkForRemoval(installation);
                                }
                                else
                                {
                                    m_logger?.Invoke(MyLogSeverity.Debug, $"No grids left, closing Installation '{installation.Data.SpawnGroupSubtype}'");
                                }
                                installation.OnClosed();
                            }
                        }
                    }
                }
                public void OnClaimCountdownStarted(long entityId)
                {
                    foreach (var installation in m_installations)
                    {
                        // The grid is detached from the installation, so a later despawn leaves it
                        // in the world.
                        if (installation.Data.AssociatedGrids.Remove(entityId))
                        {
                            m_logger?.Invoke(MyLogSeverity.Debug, $"Installation grid {entityId} was pinned due to player interaction");
                            // A claimed static grid drops the whole installation; a claimed
                            // non-static grid is only detached.
                            if(MyEntities.GetEntityById(entityId, false) is MyCubeGrid grid && grid.IsStatic)
                            {
                                m_logger?.Invoke(MyLogSeverity.Debug, $"Static grid is under claim timer, removing Installation '{installation.Data.SpawnGroupSubtype}'");
                                MarkForRemoval(installation);
                            }
                        }
                    }
                }
                public List<MyInstallation> GetInstallationsData()
                {
                    // Returns the live Data objects rather than copies.
                    return m_installations.Select(x => x.Data).ToList();
                }
                public void OnUnloadData()
                {
                    m_installations.Clear();
                    m_toRemove.Clear();
                    MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted -= OnClaimCountdownStarted;
                }
                public void UpdateBeforeSimulation()
                {
                    // Removals queued during the previous tick are applied before the
                    // installations are walked again.
                    ApplyRemoval();
                    foreach (InstallationContainer container in m_installations)
                    {
                        if (container.State == InstallationState.Spawned)
                        {
                            // The presence update zeroes the counter each tick a player is near.
                            // After the last reset the counter climbs, and the despawn starts on
                            // the tick it reads 61.
                            if (container.Data.AbsenceTickCounter > DESPAWN_DELAY_TICKS)
                            {
                                container.OnDespawnRequested();
                                // True if any listed grid still exists. If none exists, no removal
                                // event will ever close the installation, so it is removed here
                                // instead.
                                bool anyClosed = false;
                                foreach (var gridId in container.Data.AssociatedGrids)
                                {
                                    if (MyEntities.GetEntityById(gridId, false) is MyEntity entity)
                                    {
                                        anyClosed = true;
                                        if (!entity.MarkedForClose)
                                        {
                                            entity.Close();
                                        }
                                    }
                                }
                                if (!anyClosed)
                                {
                                    MarkForRemoval(container);
                                }
                            }
                        }
                        else if (container.State == InstallationState.Closed)
                        {
                            // Zero means a presence update zeroed the counter after last tick's
                            // increment, so a player is near and the installation is rebuilt.
                            if (container.Data.AbsenceTickCounter == 0)
                            {
                                // With the NPC PCU budget used up, the installation is dropped
                                // instead of waiting.
                                if (!MySession.Static.NPCBlockLimits.HasRemainingPCU(false))
                                {
                                    m_logger?.Invoke(MyLogSeverity.Info, $"Exhausted NPC PCUs. Installation will be removed permanently.");
                                    MarkForRemoval(container);
                                    continue;
                                }
                                container.OnSpawnRequested();
                                // A null matrix sends SpawnPrefab down the stored-pose path with
                                // its free-volume check.
                                m_prefabSpawner.Invoke(container, null);
                            }
                            else if (container.Data.AbsenceTickCounter > m_removalTicks)
                            {
                                // With 108000 removal ticks, a Closed installation unvisited for
                                // 30 minutes is dropped.
                                m_logger?.Invoke(MyLogSeverity.Info, $"Absence time exceeded the limit. The installation will be removed permanently.");
                                MarkForRemoval(container);
                                continue;
                            }
                        }
                        // Every container that reaches this line is incremented, including those
                        // in SpawnInProgress and DespawnInProgress.
                        container.Data.AbsenceTickCounter++;
                        if (MyFakes.PLANETARY_INSTALLATIONS_DRAW_CONTAINERS)
                        {
                            m_debugDrawSb.AppendLine(container.Data.SpawnGroupSubtype ?? "Error: no spawn group");
                            m_debugDrawSb.AppendLine(container.State.ToString());
                            // Each bar is shown only while its threshold has not been reached.
                            if (container.Data.AbsenceTickCounter < DESPAWN_DELAY_TICKS)
                            {
                                BuildProgressBar(m_debugDrawSb, DESPAWN_DELAY_TICKS, container.Data.AbsenceTickCounter).AppendLine($" Despawn {container.Data.AbsenceTickCounter}/{DESPAWN_DELAY_TICKS}");
                            }
                            if (container.Data.AbsenceTickCounter < m_removalTicks)
                            {
                                BuildProgressBar(m_debugDrawSb, m_removalTicks, container.Data.AbsenceTickCounter).AppendLine($" Removal {container.Data.AbsenceTickCounter}/{m_removalTicks}");
                            }
                            Vector3 reference = container.Data.Orientation.Up;
                            Vector3D direction = Vector3D.Zero;
                            float scale = 30f;
                            // The label offset grows with camera distance but never falls below
                            // 30. It points along up and sideways to the line of sight, so the
                            // label does not cover the marker.
                            if (MySector.MainCamera?.WorldMatrix.Translation is Vector3D camPos)
                            {
                                scale = (float)Math.Max(scale, (container.Data.Position - camPos).Length() * 0.0524);
                                direction = Vector3D.Cross(container.Data.Position - camPos, reference).Normalized();
                            }
                            MyRenderProxy.DebugDrawText3D(container.Data.Position, "x", Color.Red, 0.8f, depthRead: false);
                            Vector3D textPos = container.Data.Position + reference*scale + direction*scale;
                            MyRenderProxy.DebugDrawText3D(textPos, "*", Color.Firebrick, 1f, depthRead: false);
                            MyRenderProxy.DebugDrawLine3D(container.Data.Position, container.Data.Position + reference * scale * 0.8 + direction * scale * 0.8, Color.Red, Color.Firebrick, false, false);
                            MyRenderProxy.DebugDrawText3D(textPos, m_debugDrawSb.ToString(), Color.Firebrick, 0.8f, depthRead: false, align: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP);
                            // One buffer is reused for every container, so it is cleared after
                            // each label.
                            m_debugDrawSb.Clear();
                        }
                    }
                }
                public void UpdatePresence(InstallationContainer installation)
                {
                    // Called from SpawnAreaChecker.UpdatePlayerPresence for markers within the
                    // presence range.
                    installation.Data.AbsenceTickCounter = 0;
                }
                public void MarkForRemoval(InstallationContainer installationData)
                {
                    // A HashSet collapses repeated requests for the same installation within one
                    // tick.
                    m_toRemove.Add(installationData);
                }
                private void ApplyRemoval()
                {
                    foreach (var installationData in m_toRemove)
                    {
                        m_installations.Remove(installationData);
                        // Each removal also drops the installation's area marker through the
                        // generator's callback.
                        OnInstallationRemoved?.Invoke(installationData);
                    }
                    if (m_toRemove.Count > 0 && m_installations.Count == 0)
                    {
                        // Unsubscribes only when this pass actually emptied the list, matching the
                        // subscription in AddInstallation.
                        MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted -= OnClaimCountdownStarted;
                    }
                    m_toRemove.Clear();
                }
                private StringBuilder BuildProgressBar(StringBuilder sb, float max, float current)
                {
                    // prevent Nan
                    if (current <= float.Epsilon)
                        current = 1f;
                    // get ratio
                    float progress = current / max;
                    // start
                    sb.Append('[');
                    // fill
                    for (int i = 0; i < 20; i++)
                    {
                        // The bar has 20 cells, with cell i filled while i < 20 * progress. For
                        // max 60 and current 30, cells 0 to 9 are filled. A current of 0 counts as
                        // 1, giving progress 1/60, so exactly cell 0 is filled.
                        sb.Append(i < 20f * progress ? 'l' : ' ');
                    }
                    // end
                    sb.Append(']');
                    return sb;
                }
            }

            /// <summary>
            /// Tracks static grids and installation markers in one AABB tree; m_proxyIdMap links
            /// each object to its proxy so it can be removed again.
            /// </summary>
            private class SpawnAreaChecker
            {
                private readonly int m_minRangeInstallations;
                /// <summary>
                /// Squared once here so lock checks can compare with DistanceSquared.
                /// </summary>
                private readonly int m_minRangeGridsSquared;
                private readonly int m_presenceUpdateRange;
                private readonly InstallationsRegistry m_installationsRepo;
                private readonly Action<MyLogSeverity, string> m_logger;
                /// <summary>
                /// A query buffer reused by both overlap queries and cleared after each.
                /// </summary>
                private readonly List<object> m_queryBuffer = new List<object>();
                private readonly MyDynamicAABBTreeD m_existingStaticObjects = new MyDynamicAABBTreeD(Vector3D.One * 100, 100);
                private readonly Dictionary<object, int> m_proxyIdMap = new Dictionary<object, int>();
                public SpawnAreaChecker(InstallationsRegistry installationsRepo, int minRangeGrids, int minRangeInstallations, int presenceUpdateRange, Action<MyLogSeverity, string> logger)
                {
                    m_minRangeGridsSquared = (int)Math.Pow(minRangeGrids, 2);
                    m_minRangeInstallations = minRangeInstallations;
                    m_presenceUpdateRange = presenceUpdateRange;
                    m_logger = logger;
                    m_installationsRepo = installationsRepo;
                }

                public void RegisterStaticObject(object entity, BoundingBoxD aabb)
                {
                    // Ignores duplicates, so registering from both OnEntityAdded and a static
                    // change does not add a second proxy.
                    if (m_proxyIdMap.ContainsKey(entity)){ // already handled
                        return;
                    }
                    int proxyId = m_existingStaticObjects.AddProxy(ref aabb, entity, 0);
                    m_proxyIdMap.Add(entity, proxyId);
                }
                public void UnRegisterStaticObject(object entity)
                {
                    // Objects that were never registered are ignored.
                    if (!m_proxyIdMap.TryGetValue(entity, out var proxyId)){
                        return;
                    }
                    m_existingStaticObjects.RemoveProxy(proxyId);
                    m_proxyIdMap.Remove(entity);
                }
                public void OnUnloadData()
                {
                    m_existingStaticObjects.Clear();
                }
                public bool IsPlanetAllowed(MySpawnGroupDefinition group, MyPlanet planet)
                {
                    PlanetaryInstallationSettings settings = group.PlanetaryInstallationSettings;
                    // Any tag contained in the planet name passes; a group with no tags is allowed
                    // on every planet.
                    if (settings.Planets?.Count > 0 && !settings.Planets.Any(x => planet.Name.Contains(x)))
                    {
                        m_logger?.Invoke(MyLogSeverity.Debug, $"Planet type '{planet.Name}' does not contain any of whitelisted tags: " + string.Join(", ", settings.Planets));
                        return false;
                    }
                    return true;
                }
                public bool IsMaterialAllowed(Vector3D surfacePosition, MySpawnGroupDefinition group, MyPlanet planet)
                {
                    PlanetaryInstallationSettings settings = group.PlanetaryInstallationSettings;
                    // A non-empty list requires the material type at the surface point to be on
                    // it; an unresolved material fails.
                    if (settings.VoxelMaterials?.Count > 0)
                    {
                        MyVoxelMaterialDefinition mat = planet.GetMaterialAt(ref surfacePosition);
                        if (mat != null && mat.MaterialTypeName is string materialType)
                        {
                            if (settings.VoxelMaterials.Contains(materialType))
                            {
                                return true;
                            }
                            m_logger?.Invoke(MyLogSeverity.Debug, $"Voxel material '{materialType}' is not allowed");
                            return false;
                        }
                        m_logger?.Invoke(MyLogSeverity.Debug, $"Can't resolve voxel constraint");
                        return false;
                    }
                    return true;
                }
                public void UpdatePlayerPresence(Vector3D position)
                {
                    BoundingSphereD queryBoundingSphere = new BoundingSphereD(position, m_presenceUpdateRange);
                    // Zeroes the absence counter of each installation marker that overlaps the
                    // sphere; grids in the same results are ignored.
                    m_existingStaticObjects.OverlapAllBoundingSphere(ref queryBoundingSphere, m_queryBuffer);
                    foreach (var entity in m_queryBuffer)
                    {
                        if(entity is InstallationContainer installation)
                        {
                            m_installationsRepo.UpdatePresence(installation);
                        }
                    }
                    m_queryBuffer.Clear();
                }
                public bool IsSpawnAreaLocked(Vector3D position)
                {
                    // The query sphere uses the lockdown range; grids found in it are then
                    // filtered again by the structures range.
                    BoundingSphereD queryBoundingSphere = new BoundingSphereD(position, m_minRangeInstallations);
                    m_existingStaticObjects.OverlapAllBoundingSphere(ref queryBoundingSphere, m_queryBuffer);
                    bool isLocked = false;
                    foreach (var entity in m_queryBuffer)
                    {
                        // potentially we could check distance of AABB boundary
                        if (entity is MyCubeGrid grid && grid.IsStatic)
                        {
                            // A grid that belongs to an installation locks the area on any
                            // overlap; other static grids lock it only if their centre is within
                            // the structures range. With ranges of 500 and 200, a player base
                            // centred 300 m away does not lock.
                            if (m_installationsRepo.IsInstallation(grid)
                                || Vector3D.DistanceSquared(grid.PositionComp.GetPosition(), queryBoundingSphere.Center) <= m_minRangeGridsSquared)
                            {
                                isLocked = true;
                                break;
                            }
                        }
                        else if (entity is InstallationContainer installation)
                        {
                            // should also check Spawned at least, but won't hurt given that our aabb is a fixed sphere
                            isLocked = true;
                            // Any installation marker in the sphere locks the area, whether its
                            // installation is spawned or closed.
                            break;
                        }
                    }
                    m_queryBuffer.Clear();
                    return isLocked;
                }
            }
            
            /// <summary>
            /// Tracks a countdown per identity id and adds players as they are seen online.
            /// </summary>
            private class PlayerTracker
            {
                public class MyPlayerTriggerData
                {
                    /// <summary>
                    /// A reference type, so the countdown can change without writing to the
                    /// dictionary that UpdateBeforeSimulation is enumerating.
                    /// </summary>
                    public int TicksBeforeTrigger = 0;
                }
                public readonly Dictionary<long, MyPlayerTriggerData> PlayerTriggers = new Dictionary<long, MyPlayerTriggerData>();

                private readonly int m_timerLower;
                private readonly int m_timerHigher;
                private readonly int m_timerSessionFirst;
                private readonly Random m_random = new Random();
                /// <summary>
                /// Starts at 3000, so the first scan for online players happens about 600 ticks
                /// into the session rather than a full minute in.
                /// </summary>
                private int m_counter = 3000;
                private readonly HashSet<long> m_toRemove = new HashSet<long>();
                public PlayerTracker(float timerLowerBound, float timerHigherBound, float timerSessionFirst)
                {
                    // Minutes become ticks at 3600 per minute; 5 minutes gives 18000.
                    m_timerLower = (int) (timerLowerBound * 60 * 60);
                    m_timerHigher = (int) (timerHigherBound * 60 * 60);
                    m_timerSessionFirst = (int) (timerSessionFirst * 60 * 60);
                }
                public int TickPlayer(long id)
                {
                    var data = PlayerTriggers[id];
                    // Returns the value after decrementing; the dictionary indexer throws for ids
                    // that are not tracked.
                    return --data.TicksBeforeTrigger;
                }
                public void AdvanceTimer(long id)
                {
                    // Random.Next excludes its upper bound, so the added interval lies in [lower,
                    // higher), or equals lower when both are the same.
                    PlayerTriggers[id].TicksBeforeTrigger += m_random.Next(m_timerLower, m_timerHigher);
                }
                public void RemovePlayer(long id)
                {
                    // Only queued; AccountPlayers removes the player on the next tick, outside the
                    // enumeration.
                    m_toRemove.Add(id);
                }
                public void AccountPlayers()
                {
                    foreach (var id in m_toRemove)
                    {
                        PlayerTriggers.Remove(id);
                    }
                    m_toRemove.Clear();
                    // Outside a dedicated server, the local player is tracked immediately, with
                    // the first-session timer, whenever nobody is tracked.
                    if (PlayerTriggers.Count == 0 && !Sync.IsDedicated && !PlayerTriggers.ContainsKey(MySession.Static.LocalPlayerId))
                    {
                        PlayerTriggers.Add(MySession.Static.LocalPlayerId, new MyPlayerTriggerData{ TicksBeforeTrigger = m_timerSessionFirst});
                    }
                    if (m_counter++ >= 3600) // check for new players once in a minute
                    {
                        m_counter = 0;
                        foreach (var playerId in Sync.Players.GetOnlinePlayers())
                        {
                            // Only real players who are not tracked yet are added; the time left
                            // for each comes from the first-session timer or a random interval.
                            if (playerId.IsRealPlayer && !PlayerTriggers.ContainsKey(playerId.Identity.IdentityId))
                            {
                                // this is the first player we're seeing on this session, use the initial bound
                                int timeLeft = PlayerTriggers.Count == 0 ? m_timerSessionFirst : m_random.Next(m_timerLower, m_timerHigher);
                                // add new
                                PlayerTriggers.Add(playerId.Identity.IdentityId, new MyPlayerTriggerData { TicksBeforeTrigger = timeLeft });
                            }
                        }
                    }
                }
            }
            #endregion
        }
}
