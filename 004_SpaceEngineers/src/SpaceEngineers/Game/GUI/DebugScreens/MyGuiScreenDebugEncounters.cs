/*
 * Builds an in-game debug panel for encounter spawning, with controls for global encounters and
 * for planetary installations. Each button handler first checks whether this instance is
 * single-player or the server. If so, it calls the session's encounter generator component
 * directly; otherwise it raises a reliable static event, and a server-side handler repeats the
 * same call there. Checkboxes and sliders are bound directly to static MyFakes fields, so a change
 * applies globally at once. Update polls the session's NPC block limits and keeps two labels
 * showing the PCU left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Physics;
using Sandbox.Engine.Utils;
using Sandbox.Engine.Voxels;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.GameSystems.BankingAndCurrency;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.SessionComponents;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Groups;
using VRage.Network;
using VRage.Replication;
using VRage.Serialization;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.GUI.DebugScreens
{
    /// <summary>
    /// The StaticEventOwner attribute declares this class as the owner of the static network events
    /// raised by the handlers below; every Request method is a private static target of
    /// MyMultiplayer.RaiseStaticEvent.
    /// </summary>
    [MyDebugScreen("Gameplay", "Encounters")]
    [StaticEventOwner]
    class MyGuiScreenDebugEncounters : MyGuiScreenDebugBase
    {
        /// <summary>
        /// Filled with global encounter spawn groups; its selected value is read only when "Spawn
        /// Selected" is pressed.
        /// </summary>
        private MyGuiControlCombobox m_cbGlobalEncounters;
        /// <summary>
        /// Filled with planetary encounter spawn groups after one leading "Pick randomly" entry;
        /// its selected value is read only when a crosshair spawn is requested.
        /// </summary>
        private MyGuiControlCombobox m_cbPlanetaryInstallations;
        /// <summary>
        /// Title label for the installation section, which Update rewrites to include the pirate
        /// PCU left.
        /// </summary>
        private MyGuiControlLabel m_lblInstallations;
        private MyGuiControlLabel m_lblEncountersPCU;
        /// <summary>
        /// Last PCU values written into the labels, so Update rebuilds label text only when a value
        /// changes; both start at zero, so a label changes on the first frame only if its value is
        /// nonzero.
        /// </summary>
        private int m_prevGePcu;
        private int m_prevInstPcu;

        public MyGuiScreenDebugEncounters() : base()
        {
            // Builds all controls immediately, passing true so the base class knows this call
            // comes from construction.
            RecreateControls(true);
        }

        public override void RecreateControls(bool constructor)
        {
            base.RecreateControls(constructor);

            m_scale = 0.7f; // scale of all controls (text, buttons, checkboxes)
            // Controls are laid out downward from the top-left of the screen, offset slightly
            // inward; each Add call advances m_currentPosition.
            m_currentPosition = -m_size.Value / 2.0f + new Vector2(0.02f, 0.08f);

            AddCaption("Global/Planetary Encounters", Color.Yellow.ToVector4(), captionScale: 0.8f);

            AddShareFocusHint();

            // GE
            {
                // With no session this shows 0; Update replaces the text once a session exists and
                // the value differs from the cached one.
                int pcu = MySession.Static?.NPCBlockLimits.GlobalEncounter.PCU ?? 0;
                m_lblEncountersPCU = AddLabel($"Global Encounters (PCU left: {pcu})", Color.Yellow.ToVector4(), 1.2f);

                m_currentPosition.Y += 0.02f;

                AddButton("Force GE Spawn", x => ForceGlobalEncounterSpawn());
                AddButton("Force GE De-spawn", x => ForceGlobalEncounterDespawn());
                AddButton("Reset Global Encounters", x => ResetGlobalEncounters());
                AddButton("MarkGridAsNpc", x => MarkGridAsNpcButtonClick());
                AddButton("Set claim timer to 10s", x => ForceClaimTimerToEndSoonClick());
                // Each item is keyed by the integer of the spawn group's subtype hash and shows
                // the subtype name.
                m_cbGlobalEncounters = AddCombo();
                foreach (var spawn in MyDefinitionManager.Static.GetSpawnGroupDefinitions().Where(x => x.IsGlobalEncounter))
                {
                    m_cbGlobalEncounters.AddItem((int)spawn.Id.SubtypeId, spawn.Id.SubtypeName);
                }

                // Selecting index 0 makes a value available even if the user never touches the
                // combo.
                m_cbGlobalEncounters.SelectItemByIndex(0);
                AddButton("Spawn Selected", x => SpawnSelectedGlobalEncounter(m_cbGlobalEncounters));
            }

            // PI
            {
                m_lblInstallations = AddLabel("Planetary Installations", Color.Yellow.ToVector4(), 1.2f);
                m_currentPosition.Y += 0.02f;
                AddButton("Force Spawns Near Camera", x => SpawnInstallationAtCam());
                m_cbPlanetaryInstallations = AddCombo();
                // A leading entry keyed by the hash computed for an empty name; its value is
                // passed on to the generator exactly like a real subtype.
                m_cbPlanetaryInstallations.AddItem((int)MyStringHash.GetOrCompute(""), "Pick randomly");
                foreach (var spawn in MyDefinitionManager.Static.GetSpawnGroupDefinitions().Where(x => x.IsPlanetaryEncounter))
                {
                    m_cbPlanetaryInstallations.AddItem((int)spawn.Id.SubtypeId, spawn.Id.SubtypeName);
                }

                // MemberHelper.GetMember binds the checkbox to the static field, so reading and
                // toggling go straight to MyFakes.
                AddCheckBox("Bypass planet/material checks", null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_IGNORE_VOXEL_CONSTRAINTS));

                m_cbPlanetaryInstallations.SelectItemByIndex(0);
                AddButton("Spawn Installation At Crosshair", x => SpawnInstallationAtCrosshair(m_cbPlanetaryInstallations));

                // Value ranges from 0 to 20000 and is written directly to the MyFakes override
                // field.
                AddSlider("Spawn range override", 0f, 20000, null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_SPAWN_RANGE_OVERRIDE));
                AddCheckBox("Enable Spawns", null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_WIP_FEATURE));
                AddCheckBox("Batch Spawns", null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_WIP_BATCH_SPAWN_TEST));
                // Uses an explicit getter and setter so that turning drawing on also switches on
                // global debug drawing; turning it off leaves ENABLE_DEBUG_DRAW unchanged.
                AddCheckBox("Draw Surface Checks", () => MyFakes.PLANETARY_INSTALLATIONS_DRAW_SURFACE_CHECKS, val =>
                                                                                                             {
                                                                                                                 MyFakes.PLANETARY_INSTALLATIONS_DRAW_SURFACE_CHECKS = val;
                                                                                                                 if (val)
                                                                                                                     MyDebugDrawSettings.ENABLE_DEBUG_DRAW = true;
                                                                                                             });
                AddCheckBox("Draw Containers", () => MyFakes.PLANETARY_INSTALLATIONS_DRAW_CONTAINERS, val =>
                                                                                                      {
                                                                                                          MyFakes.PLANETARY_INSTALLATIONS_DRAW_CONTAINERS = val;
                                                                                                          if (val)
                                                                                                              MyDebugDrawSettings.ENABLE_DEBUG_DRAW = true;
                                                                                                      });
                AddCheckBox("Installation Debug Chat", null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_DEBUG_TO_CHAT));
                AddLabel("Planetary Installations Rotation Override", Color.Gray.ToVector4(), 0.9f);
                m_currentPosition.Y += 0.01f;
                // Yaw, pitch and roll overrides each range over one full turn in radians, from -π
                // to π.
                AddSlider("Yaw", -(float)Math.PI, (float)Math.PI, null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_SPAWN_YAW_OVERRIDE));
                AddSlider("Pitch", -(float)Math.PI, (float)Math.PI, null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_SPAWN_PITCH_OVERRIDE));
                AddSlider("Roll", -(float)Math.PI, (float)Math.PI, null, MemberHelper.GetMember(() => MyFakes.PLANETARY_INSTALLATIONS_SPAWN_ROLL_OVERRIDE));
            }
        }

        /// <summary>
        /// Runs every frame; the label text is rebuilt only when a PCU value differs from the
        /// cached one.
        /// </summary>
        public override bool Update(bool hasFocus)
        {
            if (MySession.Static != null)
            {
                // The installation label shows the Pirate NPC block limit, while the global
                // encounter label shows the GlobalEncounter limit.
                int pcu = MySession.Static.NPCBlockLimits.Pirate.PCU;
                if (m_prevInstPcu != pcu)
                {
                    m_lblInstallations.Text = $"Planetary Installations (PCU left: {pcu})";
                    m_prevInstPcu = pcu;
                }

                pcu = MySession.Static.NPCBlockLimits.GlobalEncounter.PCU;
                if (m_prevGePcu != pcu)
                {
                    m_lblEncountersPCU.Text = $"Global Encounters (PCU left: {pcu})";
                    m_prevGePcu = pcu;
                }
            }

            // Base update is still called after the label refresh, and its result is returned.
            return base.Update(hasFocus);
        }

        private static void SpawnSelectedGlobalEncounter(MyGuiControlCombobox globalEncountersSelector)
        {
            // The selected value is converted with ToString and sent as a string, both to the
            // local generator and over the network.
            var selectedValue = globalEncountersSelector.GetSelectedValue().ToString();
            // Single-player (no multiplayer object) or host: spawn locally; a client must ask the
            // server instead.
            if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
            {
                MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
                generator?.SpawnSelectedGlobalEncounter(selectedValue);
            }
            else
            {
                // The server runs RequestSpawnSelectedGlobalEncounter with the same string.
                MyMultiplayer.RaiseStaticEvent(s => RequestSpawnSelectedGlobalEncounter, selectedValue);
            }
        }

        /// <summary>
        /// Server-only handler, validated by authorship; it does the same work as the local branch
        /// on the server.
        /// </summary>
        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestSpawnSelectedGlobalEncounter(string selectedValue)
        {
            MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
            generator?.SpawnSelectedGlobalEncounter(selectedValue);
        }

        /// <summary>
        /// Casts a 1000 m ray along the camera's forward vector and acts on the first grid it hits;
        /// nothing happens if no grid is hit.
        /// </summary>
        private static void ForceClaimTimerToEndSoonClick()
        {
            // generate a ray from camera
            // extend it until collision
            // collect peer grids
            LineD ray = new LineD(MySector.MainCamera.Position, MySector.MainCamera.Position + MySector.MainCamera.ForwardVector * 1000.0f);
            if (MyCubeGrid.GetLineIntersection(ref ray, out var hitGrid, out var cube, out var dist))
            {
                if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
                {
                    ForceClaimTimerToEndSoon(hitGrid.EntityId);
                }
                else
                {
                    MyMultiplayer.RaiseStaticEvent(s => RequestForceClaimTimerToEndSoon, hitGrid.EntityId);
                }
            }
        }

        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestForceClaimTimerToEndSoon(long gridId)
        {
            ForceClaimTimerToEndSoon(gridId);
        }

        /// <summary>
        /// Runs on the server or in single-player; an unknown id or a non-grid entity is silently
        /// ignored.
        /// </summary>
        private static void ForceClaimTimerToEndSoon(long gridId)
        {
            if (MyEntities.TryGetEntityById(gridId, out var entity))
            {
                if (entity is MyCubeGrid grid)
                {
                    // Covers every grid in the hit grid's physical group, so connected NPC grids
                    // all get the shorter timer, not just the one under the crosshair.
                    MyGroups<MyCubeGrid, MyGridPhysicalGroupData>.Group grids = MyCubeGridGroups.Static.Physical.GetGroup(grid);
                    if (grids != null)
                    {
                        foreach (var groupGrid in grids.Nodes)
                        {
                            // The elapsed frame count is set to the time limit times 60 times 60,
                            // minus 600; with a limit of 30 that is 108000 - 600 = 107400. Grids
                            // not flagged as NPC-spawned are skipped.
                            if (groupGrid.NodeData is { IsNpcSpawnedGrid: true })
                            {
                                /// 10s = 600 ticks
                                MySession.Static.NPCGridClaimSystem.RequestSetFramesElapsed(groupGrid.NodeData.EntityId, MySession.Static.Settings.NPCGridClaimTimeLimit * 60 * 60 - 600);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same 1000 m camera ray as the claim-timer button to pick the grid.
        /// </summary>
        private static void MarkGridAsNpcButtonClick()
        {
            LineD ray = new LineD(MySector.MainCamera.Position, MySector.MainCamera.Position + MySector.MainCamera.ForwardVector * 1000.0f);
            if (MyCubeGrid.GetLineIntersection(ref ray, out var hitGrid, out var cube, out var dist))
            {
                if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
                {
                    MarkGridAsNpc(hitGrid.EntityId);
                }
                else
                {
                    MyMultiplayer.RaiseStaticEvent(s => RequestMarkGridAsNpcs, hitGrid.EntityId);
                }
            }
        }

        /// <summary>
        /// A sender of 0 means a local call, so the local human player's Steam ID is used. A client
        /// request passes the remote sender's ID instead, which keeps the block ownership lookup on
        /// the requesting player.
        /// </summary>
        private static void MarkGridAsNpc(long gridId, ulong sender = 0)
        {
            if (sender == 0 && MySession.Static.LocalHumanPlayer != null)
                sender = MySession.Static.LocalHumanPlayer.Id.SteamId;
            if (MyEntities.TryGetEntityById(gridId, out var entity))
            {
                // Nothing happens unless the entity is a grid and the sender maps to a known
                // player.
                if (entity is MyCubeGrid grid && MySession.Static.Players.TryGetPlayerBySteamId(sender, out MyPlayer player))
                {
                    // When NPC identities exist, block-limit ownership of this grid is moved to
                    // the first identity the set yields before the grid is flagged.
                    HashSet<long> identities = MySession.Static.Players.GetNPCIdentities();
                    if (identities.Count > 0)
                    {
                        MyIdentity identity = Sync.Players.TryGetIdentity(identities.First());
                        // If the player has no built-blocks record for this grid, the method
                        // returns before the grid is flagged as NPC-spawned.
                        if (!player.Identity.BlockLimits.BlocksBuiltByGrid.TryGetValue(gridId, out var limitData))
                            return;

                        // Order matters: the transfer is recorded on the player's limits,
                        // broadcast to all peers, then completed on the receiving NPC identity.
                        player.Identity.BlockLimits.AddTransferTransaction(limitData, identity.IdentityId);
                        MyMultiplayer.RaiseStaticEvent(x => MyBlockLimits.TransferBlocksBuiltByID, gridId, player.Identity.IdentityId, identity.IdentityId);
                        identity.BlockLimits.FinishBlockTransfer(gridId, identity.IdentityId);
                    }

                    // Also reached when there are no NPC identities, in which case the flag is set
                    // without any ownership transfer.
                    grid.IsNpcSpawnedGrid = true;
                }
            }
        }

        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestMarkGridAsNpcs(long gridId)
        {
            // Passes the network sender so MarkGridAsNpc resolves the requesting client rather
            // than the server's local player.
            MarkGridAsNpc(gridId, MyEventContext.Current.Sender.Value);
        }

        /// <summary>
        /// Same local-or-request pattern; a missing generator component makes the local branch do
        /// nothing.
        /// </summary>
        private static void ResetGlobalEncounters()
        {
            if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
            {
                MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
                if (generator != null)
                    generator.ResetGlobalEncounters();
            }
            else
            {
                // The server handler for this request is named RequestCleanGlobalEncounters but
                // calls ResetGlobalEncounters.
                MyMultiplayer.RaiseStaticEvent(x => RequestCleanGlobalEncounters);
            }
        }

        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestCleanGlobalEncounters()
        {
            MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
            generator?.ResetGlobalEncounters();
        }

        /// <summary>
        /// Forces an immediate global encounter spawn through the generator, locally or through the
        /// server.
        /// </summary>
        private static void ForceGlobalEncounterSpawn()
        {
            if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
            {
                MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
                if (generator != null)
                    generator.ForceGlobalEncounterSpawn();
            }
            else
            {
                MyMultiplayer.RaiseStaticEvent(x => RequestSpawnGlobalEncounter);
            }
        }

        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestSpawnGlobalEncounter()
        {
            MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
            generator?.ForceGlobalEncounterSpawn();
        }

        /// <summary>
        /// Forces the generator's global encounter despawn, locally or through the server.
        /// </summary>
        private static void ForceGlobalEncounterDespawn()
        {
            if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
            {
                MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
                if (generator != null)
                    generator.ForceGlobalEncounterDespawn();
            }
            else
            {
                MyMultiplayer.RaiseStaticEvent(x => RequestGlobalEncounterDespawn);
            }
        }

        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestGlobalEncounterDespawn()
        {
            MyGlobalEncountersGenerator generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
            generator?.ForceGlobalEncounterDespawn();
        }

        /// <summary>
        /// Casts a 20000 m ray from the camera into every voxel map it overlaps, finds where it
        /// meets planet geometry, and asks for an installation there.
        /// </summary>
        private static void SpawnInstallationAtCrosshair(MyGuiControlCombobox combo)
        {
            // A missing camera gives a null position and the method does nothing.
            Vector3D? basePosition = MySector.MainCamera?.WorldMatrix.Translation;
            if( basePosition.HasValue )
            {
                Vector3D camPosition = basePosition.Value;

                LineD line = new LineD(camPosition, camPosition + MySector.MainCamera.WorldMatrix.Forward * 20000);
                List<MyLineSegmentOverlapResult<MyVoxelBase>> list = [];
                MyGamePruningStructure.GetVoxelMapsOverlappingRay(ref line, list);

                Vector3D? hitPos = null;
                foreach (var result in list)
                {
                    // Only planets with loaded root storage can be tested; other voxel maps are
                    // skipped.
                    if (result.Element is not MyPlanet voxel || voxel.RootVoxel.Storage == null)
                        continue;

                    // The ray is moved into the planet's local space and then shifted by half the
                    // planet's size. This puts it in the storage's coordinates, where the storage
                    // origin is a corner rather than the center.
                    Vector3 center = voxel.SizeInMetresHalf;
                    MatrixD v = voxel.PositionComp.WorldMatrixInvScaled;
                    LineD modelLine = line;
                    Vector3D from = Vector3D.Transform(modelLine.From, v);
                    Vector3D to = Vector3D.Transform(modelLine.To, v);

                    Line asteroidLine = new Line((Vector3)from + center, (Vector3)to + center, true);
                    // Intersects against direct triangles of the storage geometry; the distance
                    // found is measured along the shifted local ray.
                    if (voxel.RootVoxel.Storage.GetGeometry().Intersect(ref asteroidLine, out var intersection, IntersectionFlags.DIRECT_TRIANGLES))
                    {
                        // Adding the planet's left-bottom corner converts the local hit back
                        // toward world space. If several planets are hit, the last one in the list
                        // sets the result.
                        hitPos = asteroidLine.From + asteroidLine.Direction * intersection.Distance + voxel.PositionLeftBottomCorner;
                    }
                }

                // With no planet hit, nothing is spawned and no request is sent.
                if (hitPos != null)
                {
                    // The null-conditional gives a null subtype when the combo has no selected
                    // value.
                    string currentSelection = combo.GetSelectedValue()?.ToString();
                    if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
                    {
                        MyPlanetaryEncountersGenerator generator = MySession.Static.GetComponent<MyPlanetaryEncountersGenerator>();
                        if (generator != null)
                            generator.DebugSpawnAtCrosshair(hitPos.Value, currentSelection);
                    }
                    else
                    {
                        MyMultiplayer.RaiseStaticEvent(s => RequestSpawnInstallationAtCrosshair, hitPos.Value, currentSelection);
                    }
                }
            }
        }

        /// <summary>
        /// Server handler; it checks the server condition again before calling the generator.
        /// </summary>
        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestSpawnInstallationAtCrosshair(Vector3D hitPosition, string subtype)
        {
            if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
            {
                MyPlanetaryEncountersGenerator generator = MySession.Static.GetComponent<MyPlanetaryEncountersGenerator>();
                if (generator != null)
                    generator.DebugSpawnAtCrosshair(hitPosition, subtype);
            }
        }

        /// <summary>
        /// Spawns installations around the camera position rather than at a surface hit, with no
        /// ray test; the generator receives the raw camera position.
        /// </summary>
        private static void SpawnInstallationAtCam()
        {
            Vector3D? cameraPosition = MySector.MainCamera?.WorldMatrix.Translation;
            if (cameraPosition.HasValue)
            {
                if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
                {
                    MyPlanetaryEncountersGenerator generator = MySession.Static.GetComponent<MyPlanetaryEncountersGenerator>();
                    if (generator != null)
                        generator.SpawnAroundPosition(cameraPosition.Value);
                }
                else
                {
                    MyMultiplayer.RaiseStaticEvent(s => RequestSpawnInstallationAtCam, cameraPosition.Value);
                }
            }
        }

        /// <summary>
        /// Server handler for the camera spawn; it checks the server condition again before
        /// spawning around the given position.
        /// </summary>
        [Reliable, Server(ValidationType.Authorship)]
        private static void RequestSpawnInstallationAtCam(Vector3D basePosition)
        {
            if (MyMultiplayer.Static == null || MyMultiplayer.Static.IsServer)
            {
                MyPlanetaryEncountersGenerator generator = MySession.Static.GetComponent<MyPlanetaryEncountersGenerator>();
                if (generator != null)
                    generator.SpawnAroundPosition(basePosition);
            }
        }
    }
}
