/*
 * Makes an AI mission block steer its grid's autopilot toward a chosen player's character while
 * keeping a set distance from it. On the server, handlers on the character's position, the grid's
 * position and the AI block system's waypoint-reached event all lead to UpdateAutopilot. That
 * method either moves the active waypoint, places a new one, or only forces a rotation so the
 * grid's up axis matches the player's. The followed identity, the following flag and the distance
 * are sync values, and changing them refreshes subscriptions, waypoints and the terminal detail
 * text. Nothing is steered unless the mission is selected, and the terminal buttons send their
 * requests to the server as network events.
 */
using System;
using System.Text;
using VRage;
using VRage.ObjectBuilders;
using VRage.Sync;
using VRageMath;
using VRage.Network;
using VRage.Utils;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.ObjectBuilders.ComponentSystem;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Graphics.GUI;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using Sandbox.ModAPI;
using SpaceEngineers.Game.Entities.Blocks;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Mission component that allows an AI block to follow a player character.
    /// Uses autopilot waypoint system to send waypoints to the followed player's position.
    /// </summary>
    [MyComponentType(typeof(MyBasicMissionFollowPlayer), typeof(IMyBasicMissionFollowPlayer))]
    [MyEntityDependencyType(typeof(IMyBasicMissionBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_BasicMissionFollowPlayer), true)]
    public class MyBasicMissionFollowPlayer : MyEventProxyEntityComponent, IMyBasicMissionFollowPlayer, IMyTerminalControlsProviderComponent
    {
        #region Constants
        
        /// <summary>
        /// Minimum position delta to trigger immediate waypoint update.
        /// </summary>
        const float MIN_FOLLOW_POSITION_DELTA = 4.0f;
        
        /// <summary>
        /// Minimum position delta to trigger waypoint change.
        /// </summary>
        const float MIN_AUTOPILOT_POSITION_DELTA = 4.0f;
        
        /// <summary>
        /// Minimum angle delta to trigger forced rotation update.
        /// </summary>
        const float MIN_FOLLOW_UP_ANGLE_DELTA = 0.03f;

        #endregion
        #region Member Variables

        /// <summary>
        /// Set by Init from the definition it is given. OnAddedToContainer and the slider limits
        /// read its default, minimum and maximum follow distances.
        /// </summary>
        private MyBasicMissionFollowPlayerDefinition m_componentDefinition;
        /// <summary>
        /// Holds the saved state from Deserialize until OnAddedToContainer applies it. It is then
        /// cleared so the state is applied only once.
        /// </summary>
        private MyObjectBuilder_BasicMissionFollowPlayer m_deserializeBuilder;
        /// <summary>
        /// Local copy of the waypoint last sent to the AI block system. CheckUpAxisIsAligned reads
        /// its orientation, and UpdateWaypoint keeps its matrix in step with the one the AI system
        /// holds.
        /// </summary>
        private MyAutopilotWaypoint m_nextWaypoint;
        /// <summary>
        /// The player's world matrix at the last waypoint or rotation update. UpdateAutopilot
        /// measures new player movement against its translation.
        /// </summary>
        private MatrixD m_prevFollowMatrix;
        /// <summary>
        /// The grid's reference position at the last accepted update. UpdateAutopilot uses it to
        /// detect movement of the autopilot grid itself.
        /// </summary>
        private Vector3D m_prevAutopilotPosition;
        /// <summary>
        /// Controller of the followed player. It is used to skip updates while that player is
        /// controlling a block on this same grid, so the grid does not chase its own pilot.
        /// </summary>
        private MyEntityController m_playerController;
        /// <summary>
        /// Plain field rather than a sync value. The setter below runs the server-side subscription
        /// changes only when the value actually changes.
        /// </summary>
        private bool m_isSelected;
        /// <summary>
        /// True while a follow order is active. Only the server writes it, and the position
        /// handlers return early when it is false.
        /// </summary>
        private readonly Sync<bool, SyncDirection.FromServer> m_isFollowing;
        /// <summary>
        /// Distance in metres kept between the waypoint and the player. Either side may change it,
        /// and OnFollowDistanceChanged recomputes the waypoint on the server.
        /// </summary>
        private readonly Sync<float, SyncDirection.BothWays> m_followDistance;
        /// <summary>
        /// Identity of the followed player, where 0 means none. Only the server writes it, and
        /// StopFollowing resets it to 0.
        /// </summary>
        private readonly Sync<long, SyncDirection.FromServer> m_followedPlayerIdentityId;
        /// <summary>
        /// Last identity seen by OnFollowedPlayerIdentityIdChanged. It lets that handler detach
        /// from the old player's character after the sync value has already moved on.
        /// </summary>
        private long m_previousFollowedPlayerIdentityId;
        /// <summary>
        /// Tracks whether OnAiBlockSystemMovementWaypointReached is attached. OnCubeGridChanged
        /// reads it to decide whether to reattach on the new grid, and UpdateActiveState reads it
        /// to avoid attaching twice.
        /// </summary>
        private bool m_subscribedToWaypointReached;

        #endregion
        #region Properties
        
        /// <summary>
        /// Debug string for component type identification.
        /// </summary>
        public override string ComponentTypeDebugString => "BasicMissionFollowPlayer";

        /// <summary>
        /// Mission name displayed in UI.
        /// </summary>
        public MyStringId MissionName => MySpaceTexts.BasicMission_FollowPlayer;

        /// <summary>
        /// Unique selection ID for terminal control.
        /// </summary>
        public long UniqueSelectionId { get; private set; }

        #region Terminal Control Properties
        
        /// <summary>
        /// Creation priority for terminal controls.
        /// </summary>
        public int TerminalControlCreationPriority { get; set; }
        
        /// <summary>
        /// Gets or sets whether this mission is the selected one on the block.
        /// </summary>
        public bool IsSelected
        {
            get { return m_isSelected; }
            set
            {
                // Only a real change does any work, so setting the same value again does not churn
                // event subscriptions.
                if (m_isSelected != value)
                {
                    m_isSelected = value;
                    // Subscriptions and autopilot commands exist only on the server. A client
                    // merely records the flag, which still drives terminal visibility through
                    // IsFollowVisible.
                    if (Sync.IsServer)
                    {
                        MyCubeBlock cubeBlock = Entity as MyCubeBlock;
                        if (cubeBlock != null && cubeBlock.CubeGrid.GridSystems.AiBlockSystem != null)
                        {
                            MyAiBlockSystem aiBlockSystem = cubeBlock.CubeGrid.GridSystems.AiBlockSystem;
                            IMyAiBlockComponent comp;
                            if (Entity.Components.TryGet<IMyAiBlockComponent>(out comp))
                            {
                                if (!m_isSelected)
                                {
                                    // Deactivate autopilot when deselecting
                                    if (comp.IsActivated && !aiBlockSystem.CombatStateActive)
                                    {
                                        // Clearing the waypoints and the forced rotation stops the
                                        // grid from continuing toward the last follow target once
                                        // another mission takes over. This is skipped while combat
                                        // is active, so the combat state keeps control of
                                        // movement.
                                        aiBlockSystem.SetMovementWaypoints(null, false);
                                        aiBlockSystem.SetForceRotate(null);
                                    }
                                    // StopFollowing only acts while selected, so the flag is held
                                    // until it has run.
                                    m_isSelected = true;
                                    StopFollowing();
                                    m_isSelected = false;
                                }

                                // Refresh subscriptions for the followed player
                                if (comp.IsActivated && TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) && player.Character != null)
                                {
                                    // All handlers are removed first, whatever the new state, so
                                    // that reselection cannot attach a second copy of any handler.
                                    player.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                                    player.Character.CharacterDied -= OnFollowedPlayerCharacterDied;
                                    UnsubscribeWaypointReached(aiBlockSystem);
                                    cubeBlock.CubeGrid.PositionComp.OnPositionChanged -= OnAutopilotEntityPositionChanged;

                                    // After deselection m_isSelected is false again, so here only
                                    // the controller reference is dropped and no handler is
                                    // reattached.
                                    if (m_isSelected)
                                    {
                                        m_playerController = player.Controller;
                                        player.Character.PositionComp.OnPositionChanged += OnFollowedPlayerPositionChanged;
                                        player.Character.CharacterDied += OnFollowedPlayerCharacterDied;
                                        SubscribeWaypointReached(aiBlockSystem);
                                        cubeBlock.CubeGrid.PositionComp.OnPositionChanged += OnAutopilotEntityPositionChanged;
                                    }
                                    else
                                    {
                                        m_playerController = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Terminal Control Properties
        #endregion Properties

        #region Follow Distance Management
        
        /// <summary>
        /// Paired with UnsubscribeWaypointReached so that the flag always matches the real
        /// subscription, which OnCubeGridChanged relies on when it moves handlers to a new grid.
        /// </summary>
        private void SubscribeWaypointReached(MyAiBlockSystem aiBlockSystem)
        {
            aiBlockSystem.MovementWaypointReached += OnAiBlockSystemMovementWaypointReached;
            m_subscribedToWaypointReached = true;
        }

        private void UnsubscribeWaypointReached(MyAiBlockSystem aiBlockSystem)
        {
            aiBlockSystem.MovementWaypointReached -= OnAiBlockSystemMovementWaypointReached;
            m_subscribedToWaypointReached = false;
        }
        
        /// <summary>
        /// Distance at which the agent will remain from the followed player.
        /// </summary>
        public float FollowDistance
        {
            get { return m_followDistance.Value; }
            set
            {
                // Changes are ignored unless this mission is selected, so a slider or action
                // cannot alter the distance of an inactive mission.
                if (IsSelected)
                {
                    m_followDistance.Value = value;
                }
            }
        }
        #endregion Follow Distance Management

        /// <summary>
        /// Initializes the component with definition and registers event handlers.
        /// </summary>
        /// <param name="definition">Component definition containing follow parameters.</param>
        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            // If the definition is of another type, the field stays null and UniqueSelectionId
            // keeps its default value.
            m_componentDefinition = definition as MyBasicMissionFollowPlayerDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }

            // Either sync value changing rebuilds the AI block system's extra detail text through
            // FollowingDetailInfoNeedsChange.
            m_isFollowing.ValueChanged += FollowingDetailInfoNeedsChange;
            m_followedPlayerIdentityId.ValueChanged += FollowingDetailInfoNeedsChange;
        }

        /// <summary>
        /// Activating or deactivating the AI block component changes whether detail text should be
        /// shown at all, so the text is rebuilt.
        /// </summary>
        private void Comp_OnActivatedChanged()
        {
            FollowingDetailInfoNeedsChange(null);
        }

        /// <summary>
        /// Updates the detailed info string when following state changes.
        /// </summary>
        /// <param name="obj">Unused sync base parameter.</param>
        private void FollowingDetailInfoNeedsChange(SyncBase obj)
        {
            // Only the server writes the grid-wide additional detail info, and only for the
            // selected mission.
            if (Sync.IsServer && m_isSelected)
            {
                MyCubeBlock cubeBlock = Entity as MyCubeBlock;
                if (cubeBlock != null && Entity.Components.TryGet<IMyAiBlockComponent>(out IMyAiBlockComponent comp) && comp.IsActivated)
                {
                    // A fresh builder is assigned each time. When nothing is being followed it
                    // stays empty, which clears the earlier follow text.
                    StringBuilder detailedInfo = new StringBuilder();

                    if (m_isFollowing.Value && MySession.Static.Players.TryGetPlayerId(m_followedPlayerIdentityId.Value, out MyPlayer.PlayerId id) &&
                        TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) && player != null)
                    {
                        MyTexts.AppendFormat(detailedInfo, MySpaceTexts.FollowPlayer_Following, player.Identity.DisplayPlatformName);
                    }

                    cubeBlock.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = detailedInfo;
                }
            }
        }
        #region Lifecycle Events

        /// <summary>
        /// Called when component is added to container. Registers network handlers and validates data.
        /// </summary>
        public override void OnAddedToContainer()
        {
            // The follow distance starts from the definition's default, and then a saved builder,
            // if there is one, overrides it.
            base.OnAddedToContainer();

            // Set default value from definition
            m_followDistance.SetLocalValue(m_componentDefinition.DefaultFollowDistance);

            // Apply deserialized builder data
            if (m_deserializeBuilder != null)
            {
                m_followDistance.SetLocalValue(m_deserializeBuilder.FollowDistance);
                // The following flag and followed identity are server-owned sync values, so
                // clients skip them and receive the server's values instead.
                if (Sync.IsServer)
                {
                    m_isFollowing.Value = m_deserializeBuilder.IsFollowing;
                    m_followedPlayerIdentityId.Value = m_deserializeBuilder.FollowedPlayerIdentityId;
                }
                
                m_deserializeBuilder = null;
            }

            // Validate follow distance against the definition's range
            m_followDistance.ValidateRange(
                m_componentDefinition.MinFollowDistance, 
                m_componentDefinition.MaxFollowDistance);

            // Setup block if it's a mission block
            MyBasicMissionBlock missionBlock = Entity as MyBasicMissionBlock;
            // Grid-level AI system events are hooked only when the entity is a mission block.
            // WakeUpAfterInit and the server-only active-component event drive UpdateActiveState.
            if (missionBlock != null)
            {
                if (Sync.IsServer)
                {
                    missionBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer += OnActiveAiComponentChangedServer;
                    missionBlock.WakeUpAfterInit += OnBlockWakeUpAfterInit;
                }

                missionBlock.Components.ComponentAdded += Components_ComponentAdded;
                missionBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnAiBlockSystemActiveComponentChanged;
                // Picks up any waypoint the AI system already holds, so CheckUpAxisIsAligned and
                // UpdateWaypoint can use it before this component sends one of its own.
                m_nextWaypoint = missionBlock.CubeGrid.GridSystems.AiBlockSystem.GetMovementWaypoint();
                missionBlock.CubeGridChanged += OnCubeGridChanged;
            }

            // Subscribe to activation changes of the AI block component
            IMyAiBlockComponent cubeBlockComponent;
            if (Entity.Components.TryGet<IMyAiBlockComponent>(out cubeBlockComponent))
            {
                cubeBlockComponent.OnActivatedChanged += Comp_OnActivatedChanged;
            }

            // These handlers are attached after the saved values were applied above, so loading
            // does not trigger waypoint recomputation or player unsubscription.
            m_followedPlayerIdentityId.ValueChanged += OnFollowedPlayerIdentityIdChanged;
            m_followDistance.ValueChanged += OnFollowDistanceChanged;
        }

        /// <summary>
        /// Handles CubeGrid changes for subscription management.
        /// </summary>
        /// <param name="oldGrid">Previous cube grid.</param>
        private void OnCubeGridChanged(IMyCubeGrid oldGrid)
        {
            // A block can move to another grid, for example after the grid splits or merges.
            // Handlers are removed from the old grid's AI system and attached to the current
            // grid's.
            MyCubeGrid cubeGrid = oldGrid as MyCubeGrid;
            if (cubeGrid != null)
            {
                cubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged -= OnAiBlockSystemActiveComponentChanged;
                cubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached -= OnAiBlockSystemMovementWaypointReached;
                cubeGrid.PositionComp.OnPositionChanged -= OnAutopilotEntityPositionChanged;
                if (Sync.IsServer)
                {
                    cubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer -= OnActiveAiComponentChangedServer;
                }
            }

            MyTerminalBlock cubeBlock = Entity as MyTerminalBlock;
            if (cubeBlock != null)
            {
                cubeBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnAiBlockSystemActiveComponentChanged;
                // The waypoint-reached handler is moved only if it was attached before the move,
                // which keeps the subscription state the same across grids.
                if (m_subscribedToWaypointReached)
                {
                    cubeBlock.CubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached += OnAiBlockSystemMovementWaypointReached;
                }

                if (Sync.IsServer)
                {
                    cubeBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer += OnActiveAiComponentChangedServer;
                }
            }
        }

        private void Components_ComponentAdded(Type arg1, IMyEntityComponentBase arg2)
        {
            IMyAiBlockComponent comp;
            // Handles an AI block component added after this mission was attached, which
            // OnAddedToContainer could not hook at the time.
            if ((comp = arg2 as IMyAiBlockComponent) != null)
            {
                MyCubeBlock block;
                MyCubeBlock cubeBlock;
                block = cubeBlock = Entity as MyCubeBlock;
                if (cubeBlock != null)
                {
                    comp.OnActivatedChanged += Comp_OnActivatedChanged;
                    // The HUD error text gains an extra line whenever the grid has no active AI
                    // block of type CONTACT. Otherwise the text is empty.
                    comp.HudErrorStringGetter = () =>
                    {
                        string displayString = "";
                        if (!block.CubeGrid.GridSystems.AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.CONTACT, false))
                        {
                            displayString += Environment.NewLine + MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString();
                        }

                        return displayString;
                    };
                }
            }
        }

        private void OnFollowDistanceChanged(SyncBase obj)
        {
            if (Sync.IsServer)
            {
                // With no known controller, following has not been set up on this server, so there
                // is no waypoint to recompute.
                if (m_playerController == null)
                {
                    return;
                }

                if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player))
                {
                    IMyCubeBlock cubeBlock = m_playerController.ControlledEntity as IMyCubeBlock;
                    // Skips the recomputation while the followed player controls a block on this
                    // same grid. This matches the check in OnFollowedPlayerPositionChanged.
                    if (cubeBlock == null || cubeBlock.CubeGrid.EntityId != ((IMyCubeBlock)Entity).CubeGrid.EntityId)
                    {
                        // A new waypoint is placed at once, rather than waiting for movement, so a
                        // slider change takes effect even while the player stands still.
                        SetNextWaypoint(GetWaypointMatrix(player.Character.PositionComp.WorldMatrix, Entity.PositionComp.GetPosition()));
                    }
                }
            }
        }

        private void OnFollowedPlayerIdentityIdChanged(SyncBase obj)
        {
            // A dedicated server has no local terminal, so only machines with a display rebuild
            // the per-block detail text.
            if (!Sync.IsDedicated)
            {
                UpdateDetailedInfo(m_followedPlayerIdentityId.Value);
            }

            // The old identity is looked up again because the sync value already holds the new
            // one. This is how the previous player's character handlers are detached.
            if (m_previousFollowedPlayerIdentityId != m_followedPlayerIdentityId.Value &&
                MySession.Static.Players.TryGetPlayerId(m_previousFollowedPlayerIdentityId, out MyPlayer.PlayerId previousId) &&
                TryGetFollowedPlayer(m_previousFollowedPlayerIdentityId, out MyPlayer player))
            {
                if (player != null && player.Character != null)
                {
                    player.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                    player.Character.CharacterDied -= OnFollowedPlayerCharacterDied;
                }
            }

            m_previousFollowedPlayerIdentityId = m_followedPlayerIdentityId.Value;
        }

        /// <summary>
        /// A dead character stops moving, and its handlers belong to that body, so following ends
        /// here and the player must issue a new follow order.
        /// </summary>
        private void OnFollowedPlayerCharacterDied(MyCharacter obj)
        {
            StopFollowing();
        }

        /// <summary>
        /// Called before component is removed. Cleans up event handlers and subscriptions.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            // Removes every handler the component may have added, so a removed component is not
            // kept alive or called through the grid, the AI system or the player's character.
            base.OnBeforeRemovedFromContainer();

            MyBasicMissionBlock missionBlock = Entity as MyBasicMissionBlock;
            if (missionBlock != null)
            {
                MyAiBlockSystem aiBlockSystem = missionBlock.CubeGrid.GridSystems.AiBlockSystem;
                if (Sync.IsServer)
                {
                    aiBlockSystem.IsActiveComponentChangedServer -= OnActiveAiComponentChangedServer;
                    missionBlock.WakeUpAfterInit -= OnBlockWakeUpAfterInit;
                    // OnPlayersChanged was added in OnBlockWakeUpAfterInit on the server, so it is
                    // removed here on the server as well.
                    MySession.Static.Players.PlayersChanged -= OnPlayersChanged;

                    if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) &&
                        player.Character?.PositionComp != null)
                    {
                        m_playerController = null;
                        player.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                        player.Character.CharacterDied -= OnFollowedPlayerCharacterDied;
                    }
                }

                aiBlockSystem.IsActiveComponentChanged -= OnAiBlockSystemActiveComponentChanged;
                aiBlockSystem.MovementWaypointReached -= OnAiBlockSystemMovementWaypointReached;
                missionBlock.CubeGrid.PositionComp.OnPositionChanged -= OnAutopilotEntityPositionChanged;
            }
        }
        #endregion

        #region Serialization
        
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            // Relies on the base class creating a builder of the BasicMissionFollowPlayer type, as
            // the component builder attribute on the class declares.
            MyObjectBuilder_BasicMissionFollowPlayer builder = base.Serialize(copy) as MyObjectBuilder_BasicMissionFollowPlayer;
            builder.IsFollowing = m_isFollowing.Value;
            builder.FollowDistance = m_followDistance.Value;
            builder.FollowedPlayerIdentityId = m_followedPlayerIdentityId.Value;
            return builder;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            // Only stores the builder. The values are applied in OnAddedToContainer, where the
            // sync fields and the definition are available.
            m_deserializeBuilder = builder as MyObjectBuilder_BasicMissionFollowPlayer;
        }

        public override bool IsSerialized()
        {
            return true;
        }
        #endregion

        #region Terminal Controls

        /// <summary>
        /// Creates terminal controls for the follow player feature.
        /// </summary>
        /// <typeparam name="T">Terminal block type.</typeparam>
        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            // Follow button
            MyTerminalControlButton<T> followBtn = new MyTerminalControlButton<T>("FollowMe", MySpaceTexts.FollowPlayer_FollowMe_Title, MySpaceTexts.FollowPlayer_FollowMe_Tooltip, OnFollowMe<T>);
            // EnableAction also exposes the button as a toolbar action. Its visibility and enabled
            // state follow the selected mission and its following flag.
            followBtn.EnableAction();
            followBtn.Visible = x => IsFollowVisible(x);
            followBtn.Enabled = x => !IsFollowing(x);
            MyTerminalControlFactory.AddControl(followBtn);

            // Stop following button
            MyTerminalControlButton<T> stopBtn = new MyTerminalControlButton<T>("StopFollowing", 
                MySpaceTexts.FollowPlayer_StopFollowing_Title, 
                MySpaceTexts.FollowPlayer_StopFollowing_Tooltip, 
                b => OnStopFollowing(b));
            stopBtn.EnableAction();
            stopBtn.Visible = x => IsFollowVisible(x);
            stopBtn.Enabled = x => IsFollowing(x);
            MyTerminalControlFactory.AddControl(stopBtn);

            // Follow distance slider
            MyTerminalControlSlider<T> followDistanceSlider = new MyTerminalControlSlider<T>("FollowDistance", 
                MySpaceTexts.FollowPlayer_FollowDistance_Title, 
                MySpaceTexts.FollowPlayer_FollowDistance_Tooltip);
            // Limits and the default are read from the component's definition for each block, so
            // blocks with different definitions get different ranges.
            followDistanceSlider.SetLimits(
                x => GetDefinition(x).MinFollowDistance, 
                x => GetDefinition(x).MaxFollowDistance);
            followDistanceSlider.DefaultValueGetter = x => GetDefinition(x).DefaultFollowDistance;
            followDistanceSlider.Getter = GetFollowDistance;
            followDistanceSlider.Setter = SetFollowDistance;
            followDistanceSlider.Writer = WriteFollowDistance;
            followDistanceSlider.AdvancedDelayedWriter = WriteFollowDistanceAdvanced;
            followDistanceSlider.Visible = IsFollowVisible;
            followDistanceSlider.MouseOverChanged += OnFollowDistanceMouseOverChanged;
            // Together with DelayedValueChanger, the value is committed on release rather than on
            // every drag step, which limits the syncs sent for the BothWays distance value.
            followDistanceSlider.InvokeValueChangedOnRelease = true;
            followDistanceSlider.DelayedValueChanger = true;
            // Toolbar increase and decrease actions step the slider by the given fraction of its
            // range.
            followDistanceSlider.EnableActions(0.05f);
            MyTerminalControlFactory.AddControl(followDistanceSlider);
        }

        /// <summary>
        /// Runs only on the server, where an active AI component changing may start or stop
        /// following.
        /// </summary>
        private void OnActiveAiComponentChangedServer(IMyAiBlockComponent activeComponent)
        {
            UpdateActiveState(activeComponent);
        }

        private void OnAiBlockSystemActiveComponentChanged(IMyAiBlockComponent activeComponent)
        {
            // Every machine rebuilds its local detail text when the grid's active AI component
            // changes.
            UpdateDetailedInfo(m_followedPlayerIdentityId.Value);
        }

        private void OnBlockWakeUpAfterInit(IMyAiBlockComponent aiBlock)
        {
            // The players list is watched only after the block has woken up, so a followed player
            // who joins later gets a fresh controller reference.
            MySession.Static.Players.PlayersChanged += OnPlayersChanged;
            UpdateActiveState(aiBlock);
            // Broadcasts the current followed identity so clients can build the same detail text
            // as the server.
            MyMultiplayer.RaiseEvent(this, x => x.UpdateFollowedIdentity, m_followedPlayerIdentityId.Value);
        }

        private void OnPlayersChanged(bool added, MyPlayer.PlayerId playerId)
        {
            // Reacts only to the followed player being added. m_playerController is refreshed
            // because the player object behind the identity may be new.
            if (added && MySession.Static.Players.TryGetPlayerId(m_followedPlayerIdentityId.Value, out MyPlayer.PlayerId id) &&
                id == playerId && TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player))
            {
                m_playerController = player.Controller;
            }
        }

        private void OnAiBlockSystemMovementWaypointReached(MyAutopilotWaypoint waypoint)
        {
            // No active waypoint means the last one has been reached, so the local copy is dropped
            // and CheckUpAxisIsAligned falls back to the grid's orientation.
            if (!HasWaypoint())
            {
                m_nextWaypoint = null;
            }

            // Uses the last recorded player matrix. Once the grid arrives, it turns to match the
            // player's up axis without waiting for the player to move again.
            MatrixD followMatrix = GetWaypointMatrix(m_prevFollowMatrix, Entity.PositionComp.GetPosition());
            if (!CheckUpAxisIsAligned(followMatrix))
            {
                SetForcedRotation(followMatrix);
            }
        }

        private bool CheckUpAxisIsAligned(MatrixD followMatrix)
        {
            Vector3D entityUp;
            // Which up vector counts as current is chosen in order of preference: an active forced
            // rotation, then the pending waypoint, then the entity's actual orientation.
            QuaternionD? forcedRotation = (Entity as MyCubeBlock)?.CubeGrid.GridSystems.AiBlockSystem?.GetForcedRotation();
            if (forcedRotation.HasValue)
            {
                entityUp = forcedRotation.Value * Vector3D.Up;
            }
            else if (m_nextWaypoint != null)
            {
                entityUp = m_nextWaypoint.Matrix.Up;
            }
            else
            {
                entityUp = Entity.PositionComp.GetOrientation().Up;
            }

            // Angle between the two up vectors, in radians. The dot product is clamped to [-1, 1]
            // so rounding cannot push Acos out of its domain. For example, a dot of 0.9996 gives
            // about 0.028 rad, which is under the 0.03 rad threshold, so the axes count as
            // aligned.
            return Math.Acos(MathHelper.Clamp(Vector3D.Dot(entityUp, followMatrix.Up), -1.0, 1.0)) < MIN_FOLLOW_UP_ANGLE_DELTA;
        }

        private void UpdateActiveState(IMyAiBlockComponent activeComponent)
        {
            // Both server-side callers pass their AI component. A null component, or a detached
            // entity, leaves the state unchanged.
            if (activeComponent == null || Entity == null)
            {
                return;
            }

            if (IsSelected && Sync.IsServer && Entity is IMyBasicMissionBlock)
            {
                if (Entity is MyTerminalBlock cubeBlock)
                {
                    MyAiBlockSystem aiBlockSystem = cubeBlock?.CubeGrid.GridSystems.AiBlockSystem;
                    // Reacts when the changed component is this block's own, or an activated
                    // CONTACT-type block on the grid, but never while combat is active.
                    if (!aiBlockSystem.CombatStateActive &&
                        (activeComponent.Entity == Entity || (activeComponent.IsActivated && activeComponent.AiBlockType == MyAiBlockType.CONTACT)))
                    {
                        IMyAiBlockComponent comp;
                        if (Entity.Components.TryGet<IMyAiBlockComponent>(out comp) && comp.IsActivated)
                        {
                            if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) && player.Character != null)
                            {
                                m_playerController = player.Controller;
                                // Each handler is removed before it is added, so repeated
                                // activation events do not attach duplicates.
                                player.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                                player.Character.PositionComp.OnPositionChanged += OnFollowedPlayerPositionChanged;
                                // Calls the position handler once directly, so the grid starts
                                // moving toward the player without waiting for the player to move.
                                OnFollowedPlayerPositionChanged(player.Character.PositionComp);

                                player.Character.CharacterDied -= OnFollowedPlayerCharacterDied;
                                player.Character.CharacterDied += OnFollowedPlayerCharacterDied;
                                cubeBlock.CubeGrid.PositionComp.OnPositionChanged -= OnAutopilotEntityPositionChanged;
                                cubeBlock.CubeGrid.PositionComp.OnPositionChanged += OnAutopilotEntityPositionChanged;

                                if (aiBlockSystem != null && !m_subscribedToWaypointReached)
                                {
                                    SubscribeWaypointReached(aiBlockSystem);
                                }
                            }
                        }
                        else if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) && player.Character != null)
                        {
                            // This block's AI component is not activated, so every follow
                            // subscription is dropped and any forced rotation is released.
                            m_playerController = null;
                            player.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                            player.Character.CharacterDied -= OnFollowedPlayerCharacterDied;
                            cubeBlock.CubeGrid.PositionComp.OnPositionChanged -= OnAutopilotEntityPositionChanged;
                            if (aiBlockSystem != null)
                            {
                                UnsubscribeWaypointReached(aiBlockSystem);
                                aiBlockSystem.SetForceRotate(null);
                            }
                        }
                    }
                }
            }
        }

        private void OnAutopilotEntityPositionChanged(MyPositionComponentBase autopilotPositionComp)
        {
            if (!Sync.IsServer || !m_isFollowing.Value || autopilotPositionComp == null || Entity == null)
            {
                return;
            }

            // While a waypoint is active, grid movement alone is ignored. Updates then come from
            // player movement or from reaching the waypoint.
            if (HasWaypoint())
            {
                return;
            }

            if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player))
            {
                UpdateAutopilot(player.Character.WorldMatrix, GetReferencePosition());
            }
        }

        private void OnFollowedPlayerPositionChanged(MyPositionComponentBase playerPositionComp)
        {
            if (!Sync.IsServer || !m_isFollowing.Value || playerPositionComp == null || Entity == null)
            {
                return;
            }

            MyCharacter followedPlayer = playerPositionComp.Entity as MyCharacter;
            // A handler left on a character that no longer matches the followed identity detaches
            // itself, then does nothing further.
            if (followedPlayer != null && followedPlayer.GetPlayerIdentityId() != m_followedPlayerIdentityId.Value)
            {
                followedPlayer.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                return;
            }

            if (m_playerController != null)
            {
                MyCubeBlock playerReferenceCubeBlock = m_playerController.ControlledEntity as MyCubeBlock;
                MyCubeBlock cubeBlock = Entity as MyCubeBlock;

                // While the followed player controls a block on this grid, the grid would chase
                // itself, so no update is made.
                if (playerReferenceCubeBlock != null && cubeBlock != null && playerReferenceCubeBlock.CubeGrid.EntityId == cubeBlock.CubeGrid.EntityId)
                {
                    return;
                }
            }

            UpdateAutopilot(playerPositionComp.WorldMatrix, GetReferencePosition());
        }

        private void UpdateAutopilot(MatrixD followEntityMatrix, Vector3D autopilotEntityPosition)
        {
            // Both movement thresholds are compared with squared distances, so 4.0 means 2 metres
            // of movement. The third term requires the grid to be farther than the follow
            // distance. For example, with a distance of 10, the player must be more than 10 m
            // away, because the squared gap must exceed 100.
            bool isSignificantDelta = (Vector3D.DistanceSquared(followEntityMatrix.Translation, m_prevFollowMatrix.Translation) >= MIN_FOLLOW_POSITION_DELTA ||
                                       Vector3D.DistanceSquared(autopilotEntityPosition, m_prevAutopilotPosition) >= MIN_AUTOPILOT_POSITION_DELTA) &&
                                       Vector3D.DistanceSquared(followEntityMatrix.Translation, autopilotEntityPosition) > (float)m_followDistance * (float)m_followDistance;
            // True when the up axes differ by 0.03 rad or more, which calls for a rotation update
            // even without enough movement.
            bool isValidUpAxisForRotate = !CheckUpAxisIsAligned(followEntityMatrix);

            if (isSignificantDelta || isValidUpAxisForRotate)
            {
                m_prevAutopilotPosition = autopilotEntityPosition;
                MatrixD waypointMatrix = GetWaypointMatrix(followEntityMatrix, autopilotEntityPosition);
                if (HasWaypoint())
                {
                    m_prevFollowMatrix = followEntityMatrix;
                    UpdateWaypoint(waypointMatrix);
                }
                else
                {
                    // With no waypoint active, only real movement creates a new waypoint. A pure
                    // misalignment only sets a forced rotation.
                    if (isSignificantDelta)
                    {
                        m_prevFollowMatrix = followEntityMatrix;
                        SetNextWaypoint(waypointMatrix);
                    }
                    else
                    {
                        // Only Forward and Up are copied here. The stored translation stays at the
                        // last waypoint update, so small player moves add up until together they
                        // pass the 2 m threshold.
                        m_prevFollowMatrix.Forward = followEntityMatrix.Forward;
                        m_prevFollowMatrix.Up = followEntityMatrix.Up;
                        SetForcedRotation(waypointMatrix);
                    }
                }
            }
        }

        private Vector3D GetReferencePosition()
        {
            Vector3D? refPosition = (Entity as MyCubeBlock)?.CubeGrid.GridSystems.AiBlockSystem?.GetReferencePosition();
            // Falls back to the block's own world position when there is no AI block system or it
            // gives no reference position.
            return refPosition ?? Entity.WorldMatrix.Translation;
        }

        private MatrixD GetWaypointMatrix(MatrixD followMatrix, Vector3D entityPos)
        {
            // Unit vector from the grid toward the player. The waypoint is placed that many metres
            // back along it. For example, a player at (0,0,100), the grid at the origin and a
            // distance of 20 give a waypoint at (0,0,80).
            Vector3D toPlayerDirection = Vector3D.Normalize(followMatrix.Translation - entityPos);
            followMatrix.Translation -= toPlayerDirection * (float)m_followDistance.Value;

            // The double cross product yields the part of the grid-to-player direction that is
            // perpendicular to the player's up vector. The waypoint therefore faces the player
            // while keeping the player's up.
            Vector3D crossProduct = Vector3D.Cross(toPlayerDirection, followMatrix.Up);
            // When the direction is parallel to the player's up vector, the cross product is zero
            // and the player's own forward is kept.
            if (!Vector3D.IsZero(crossProduct))
            {
                Vector3D upRight = Vector3D.Cross(followMatrix.Up, crossProduct);
                upRight.Normalize();
                followMatrix.Forward = upRight;
            }

            return followMatrix;
        }

        private bool HasWaypoint()
        {
            // Counts as no waypoint when the entity is not a terminal block or its grid has no AI
            // block system.
            return ((Entity as MyTerminalBlock)?.CubeGrid.GridSystems.AiBlockSystem?.HasActiveWaypoint()) ?? false;
        }

        private void SetForcedRotation(MatrixD followMatrix)
        {
            MyAiBlockSystem aiBlockSystem = (Entity as MyTerminalBlock)?.CubeGrid.GridSystems.AiBlockSystem;
            // A non-null system means the entity is a terminal block, so the MyCubeBlock cast also
            // succeeds. Rotation is forced only while the block is working and combat is not
            // active.
            if (aiBlockSystem != null && (Entity as MyCubeBlock).IsWorking && !aiBlockSystem.CombatStateActive)
            {
                aiBlockSystem.SetForceRotate(QuaternionD.CreateFromForwardUp(followMatrix.Forward, followMatrix.Up));
            }
        }

        private void SetNextWaypoint(MatrixD waypointMatrix)
        {
            MyTerminalBlock cubeBlock = Entity as MyTerminalBlock;
            if (cubeBlock == null || !IsSelected)
            {
                return;
            }

            // The waypoint object is created and stored even if it cannot be sent now. It then
            // becomes the reference for CheckUpAxisIsAligned and UpdateWaypoint.
            m_nextWaypoint = new MyAutopilotWaypoint(waypointMatrix, "", null, null, false);
            m_nextWaypoint.ForceRotation = true;
            MyAiBlockSystem aiBlockSystem = cubeBlock.CubeGrid.GridSystems.AiBlockSystem;
            if (cubeBlock.IsWorking && !aiBlockSystem.CombatStateActive)
            {
                // The route is a single one-way waypoint. Forced rotation is cleared because the
                // waypoint itself carries ForceRotation.
                aiBlockSystem.SetMovementFlightMode(Sandbox.ModAPI.Ingame.FlightMode.OneWay);
                aiBlockSystem.SetMovementWaypoint(m_nextWaypoint);
                aiBlockSystem.SetForceRotate(null);
            }
        }

        private void UpdateWaypoint(MatrixD waypointMatrix)
        {
            MyTerminalBlock cubeBlock = Entity as MyTerminalBlock;
            MyAiBlockSystem aiBlockSystem = cubeBlock?.CubeGrid.GridSystems.AiBlockSystem;
            if (cubeBlock == null || aiBlockSystem == null)
            {
                return;
            }

            if (m_nextWaypoint == null)
            {
                // Falls back to whatever waypoint the AI system currently holds, for example one
                // active from before this component recorded its own.
                m_nextWaypoint = cubeBlock.CubeGrid.GridSystems.AiBlockSystem.GetMovementWaypoint();
            }

            if (cubeBlock.IsWorking && !aiBlockSystem.CombatStateActive && m_nextWaypoint != null)
            {
                // The active waypoint is moved in place rather than replaced, and the local copy
                // is kept with the same matrix.
                aiBlockSystem.UpdateMovementWaypointMatrix(waypointMatrix);
                m_nextWaypoint.Matrix = waypointMatrix;
            }
        }

        private bool TryGetFollowedPlayer(long identityId, out MyPlayer player)
        {
            MyPlayer.PlayerId playerId;
            // All three lookups must succeed: the identity exists, it maps to a player ID, and
            // that player is present. Otherwise player is set to null and false is returned, which
            // happens for identity 0.
            if (MySession.Static.Players.TryGetIdentity(identityId) != null &&
                MySession.Static.Players.TryGetPlayerId(identityId, out playerId) &&
                MySession.Static.Players.TryGetPlayerById(playerId, out player))
            {
                return true;
            }

            player = null;
            return false;
        }

        private static bool IsFollowing<T>(T b) where T : IMyTerminalBlock
        {
            MyBasicMissionFollowPlayer mission;
            // Static helpers act on the given block's component. A block without this component
            // reads as not following.
            return b.Components.TryGet<MyBasicMissionFollowPlayer>(out mission) && mission.m_isFollowing.Value;
        }

        private static void SetFollowDistance<T>(T b, float newValue) where T : IMyTerminalBlock
        {
            MyBasicMissionFollowPlayer mission;
            if (b.Components.TryGet<MyBasicMissionFollowPlayer>(out mission))
            {
                mission.FollowDistance = newValue;
            }
        }

        private static float GetFollowDistance<T>(T b) where T : IMyTerminalBlock
        {
            MyBasicMissionFollowPlayer mission;
            // A block without this component shows a distance of 0.
            return b.Components.TryGet<MyBasicMissionFollowPlayer>(out mission) ? mission.m_followDistance.Value : 0f;
        }

        private static void WriteFollowDistance<T>(T b, StringBuilder result) where T : MyTerminalBlock
        {
            float value = GetFollowDistance(b);
            // Shows the distance with no decimal places and a metre suffix.
            result.AppendDecimal(value, 0).Append(" m");
        }

        private static void WriteFollowDistanceAdvanced<T>(T b, MyGuiControlBlockProperty control, float v, StringBuilder result) where T : MyTerminalBlock
        {
            result.AppendDecimal(v, 0).Append(" m");
        }

        private static void OnFollowDistanceMouseOverChanged<T>(T block, bool isMouseOver, float value) where T : IMyTerminalBlock
        {
            // Commits the value only when the mouse leaves the slider. The small tolerance avoids
            // a sync when the value did not really change.
            if (isMouseOver)
            {
                return;
            }

            MyBasicMissionFollowPlayer mission;
            if (block.Components.TryGet<MyBasicMissionFollowPlayer>(out mission) && Math.Abs(mission.FollowDistance - value) > 0.00001f)
            {
                mission.FollowDistance = value;
            }
        }

        private static MyBasicMissionFollowPlayerDefinition GetDefinition<T>(T b) where T : IMyTerminalBlock
        {
            MyBasicMissionFollowPlayer mission;
            // A block without this component gets a newly created definition with that type's
            // default values.
            return b.Components.TryGet<MyBasicMissionFollowPlayer>(out mission) ? mission.m_componentDefinition : new MyBasicMissionFollowPlayerDefinition();
        }

        private static bool IsFollowVisible<T>(T b) where T : IMyTerminalBlock
        {
            MyBasicMissionFollowPlayer mission;
            return b.Components.TryGet<MyBasicMissionFollowPlayer>(out mission) && mission.IsSelected;
        }

        private static void OnFollowMe<T>(T b) where T : IMyTerminalBlock
        {
            MyBasicMissionFollowPlayer mission;
            if (b.Components.TryGet<MyBasicMissionFollowPlayer>(out mission))
            {
                // On a dedicated server the call is made directly. Anywhere else it goes to the
                // server as a network event, where FollowPlayer works out who sent it.
                if (Sync.IsDedicated)
                {
                    mission.FollowPlayer();
                }
                else
                {
                    MyMultiplayer.RaiseEvent(mission, x => x.FollowPlayer);
                }
            }
        }

        /// <summary>
        /// Follows the same routing as OnFollowMe. The target is the component found on the given
        /// block, not this instance.
        /// </summary>
        private void OnStopFollowing<T>(T b) where T : IMyTerminalBlock
        {
            if (b.Components.TryGet<MyBasicMissionFollowPlayer>(out MyBasicMissionFollowPlayer mission))
            {
                if (Sync.IsDedicated)
                {
                    mission.StopFollowing();
                }
                else
                {
                    MyMultiplayer.RaiseEvent(mission, x => x.StopFollowing);
                }
            }
        }

        /// <summary>
        /// The server checks that the sender has access to the block and is its big owner before
        /// running this.
        /// </summary>
        [Reliable, Server(ValidationType.Access | ValidationType.BigOwner)]
        private void FollowPlayer()
        {
            if (!IsSelected)
            {
                return;
            }

            long followedIdentityId = 0L;
            // On a listen server acting on a local request there is no remote sender, so the local
            // player is followed. Otherwise the follower is the sender's identity.
            if (Sync.IsServer && !Sync.IsDedicated && MyEventContext.Current.IsLocallyInvoked)
            {
                followedIdentityId = MySession.Static.LocalPlayerId;
            }
            else
            {
                followedIdentityId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
            }

            FollowPlayer(followedIdentityId);
        }

        /// <summary>
        /// API entry point. It works only on the server and only when this mission is selected.
        /// </summary>
        void IMyBasicMissionFollowPlayer.FollowPlayer(long identityId)
        {
            if (Sync.IsServer && IsSelected)
            {
                FollowPlayer(identityId);
            }
        }

        private void FollowPlayer(long identityId)
        {
            // Detaches from the previously followed character before the identity changes, because
            // afterwards that character can no longer be found.
            if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer previousPlayer) &&
                previousPlayer.Character != null)
            {
                m_playerController = null;
                previousPlayer.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                previousPlayer.Character.CharacterDied -= OnFollowedPlayerCharacterDied;
            }

            MyAiBlockSystem aiBlockSystem = (Entity as MyTerminalBlock)?.CubeGrid.GridSystems.AiBlockSystem;
            if (aiBlockSystem != null)
            {
                UnsubscribeWaypointReached(aiBlockSystem);
            }

            // The flag must be set before the direct position-handler call below, because that
            // handler returns early while following is false.
            m_followedPlayerIdentityId.Value = identityId;
            m_isFollowing.Value = true;
            
            IMyAiBlockComponent comp;
            // Handlers are attached only when this block's AI component is activated and the
            // player has a character. Otherwise the identity is just stored, and UpdateActiveState
            // attaches later.
            if (Entity.Components.TryGet<IMyAiBlockComponent>(out comp) && comp.IsActivated && TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) && player.Character != null)
            {
                m_playerController = player.Controller;
                player.Character.PositionComp.OnPositionChanged += OnFollowedPlayerPositionChanged;
                player.Character.CharacterDied += OnFollowedPlayerCharacterDied;
                OnFollowedPlayerPositionChanged(player.Character.PositionComp);
                
                ((Entity as MyCubeBlock).CubeGrid).PositionComp.OnPositionChanged += OnAutopilotEntityPositionChanged;
                
                if (aiBlockSystem != null)
                {
                    SubscribeWaypointReached(aiBlockSystem);
                }
            }
        }

        void IMyBasicMissionFollowPlayer.StopFollowing()
        {
            // Uses the same dedicated-or-network routing as the terminal button.
            if (Sync.IsDedicated)
            {
                StopFollowing();
            }
            else
            {
                MyMultiplayer.RaiseEvent(this, x => x.StopFollowing);
            }
        }

        [Reliable, Server(ValidationType.Access | ValidationType.BigOwner)]
        private void StopFollowing()
        {
            // Does nothing unless selected. The IsSelected setter briefly forces the flag to true
            // so that deselection can still run this.
            if (!IsSelected)
            {
                return;
            }

            if (TryGetFollowedPlayer(m_followedPlayerIdentityId.Value, out MyPlayer player) &&
                player.Character?.PositionComp != null)
            {
                m_playerController = null;
                player.Character.PositionComp.OnPositionChanged -= OnFollowedPlayerPositionChanged;
                player.Character.CharacterDied -= OnFollowedPlayerCharacterDied;

                MyCubeBlock cubeBlock = Entity as MyCubeBlock;
                if (cubeBlock != null)
                {
                    UnsubscribeWaypointReached(cubeBlock.CubeGrid.GridSystems.AiBlockSystem);
                    cubeBlock.CubeGrid.PositionComp.OnPositionChanged -= OnAutopilotEntityPositionChanged;
                }
            }

            // Resetting the identity to 0 triggers OnFollowedPlayerIdentityIdChanged and the
            // detail-info refresh on each machine.
            m_followedPlayerIdentityId.Value = 0L;
            m_isFollowing.Value = false;
        }

        [Reliable, ServerInvoked, Broadcast]
        private void UpdateFollowedIdentity(long followedIdentityId)
        {
            UpdateDetailedInfo(followedIdentityId);
        }

        private void UpdateDetailedInfo(long followedIdentityId)
        {
            MyTerminalBlock cubeBlock = Entity as MyTerminalBlock;
            if (cubeBlock != null)
            {
                // The text is rebuilt from scratch. It stays empty when the identity does not
                // resolve to a present player, including identity 0.
                DetailedInfo.Clear();
                if (TryGetFollowedPlayer(followedIdentityId, out MyPlayer player))
                {
                    MyTexts.AppendFormat(DetailedInfo, MySpaceTexts.FollowPlayer_Following, player.Identity.DisplayPlatformName);
                    DetailedInfo.AppendLine();
                }

                // Marks the block's details dirty and raises a property change, so open terminal
                // screens pick up the rebuilt text.
                if (cubeBlock.DetailedInfo != DetailedInfo)
                {
                    cubeBlock.SetDetailedInfoDirty();
                    cubeBlock.RaisePropertiesChanged();
                }
            }
        }

        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
        {
            // No terminal interface controls needed
        }

        /// <summary>
        /// Detailed info string shown in terminal for the block.
        /// </summary>
        public StringBuilder DetailedInfo { get; } = new StringBuilder();
        
        #endregion Terminal Controls
    }
}
