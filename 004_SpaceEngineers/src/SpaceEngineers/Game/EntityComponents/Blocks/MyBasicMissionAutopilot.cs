/*
 * Keeps an ordered list of autopilot waypoints and a flight mode for an AI block, shows them in
 * terminal controls, and hands them to the grid's AI block system so the grid flies the route.
 * Terminal handlers read the local UI selection and raise multiplayer events. The event methods
 * (AddWaypoints, RemoveWaypoints, MoveWaypointsIndex, ChangeActions and the paste handler) change
 * the list on the server after validation and broadcast the change. When selection, working state,
 * active AI component or the route changes, server code pushes mode and waypoints to
 * MyAiBlockSystem or clears them, and skips this while the grid is in combat state. Saved state is
 * read in Deserialize but applied in OnAddedToContainer, which also attaches the grid event
 * handlers that OnCubeGridChanged moves and OnBeforeRemovedFromContainer detaches.
 */
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.ModAPI;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.Network;
using VRage.Utils;
using VRageMath;
using Sandbox.Common.ObjectBuilders;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using System.Runtime.InteropServices;
using VRage.Sync;
using SpaceEngineers.Game.Entities.Blocks;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>
	/// Registered as the component behind IMyBasicMissionAutopilot and built from
	/// MyObjectBuilder_BasicMissionAutopilot. The static terminal helpers find it on the clicked
	/// block through Components.TryGet, so each of them does nothing on a block that lacks the
	/// component.
	/// </summary>
	[MyComponentType(typeof(MyBasicMissionAutopilot), typeof(IMyBasicMissionAutopilot))]
	[MyComponentBuilder(typeof(MyObjectBuilder_BasicMissionAutopilot), true)]
	public class MyBasicMissionAutopilot : MyEventProxyEntityComponent, IMyBasicMissionAutopilot, IMyTerminalControlsProviderComponent
	{
		/// <summary>
		/// These ids are what UpdateVisuals searches for among the registered controls. The call
		/// sites repeat the same string literals, so renaming an id means changing the constant and
		/// every literal together.
		/// </summary>
		private const string ID_MODE_SELECTOR_COMBOBOX = "ID_MODE_SELECTOR_COMBOBOX";

		private const string ID_WAYPOINT_SELECTOR = "ID_WAYPOINT_SELECTOR";

		private const string ID_AUTOPILOT_SETUP_ACTION_BUTTON = "ID_AUTOPILOT_SETUP_ACTION_BUTTON";

		private const string ID_DELETE_SELECTION_BUTTON = "ID_DELETE_SELECTION_BUTTON";

		private const string ID_UP_BUTTON = "ID_UP_BUTTON";

		private const string ID_DOWN_BUTTON = "ID_DOWN_BUTTON";

		private const string ID_ADD_BUTTON = "ID_ADD_BUTTON";

		private const string ID_GPS_SELECTOR = "ID_GPS_SELECTOR";

		/// <summary>
		/// Copied from MyBasicMissionAutopilotDefinition in Init; it stays 0 when the definition is
		/// of another type.
		/// </summary>
		public long UniqueSelectionId { get; private set; }

		public StringBuilder DetailedInfo { get; } = new StringBuilder();

		/// <summary>
		/// Flight mode synchronized in both directions. Its ValueChanged handler, hooked in
		/// OnAddedToContainer, refreshes the combo box and, on the server, forwards the mode to the
		/// AI block system.
		/// </summary>
		private readonly Sync<FlightMode, SyncDirection.BothWays> m_mode;

		/// <summary>
		/// The route. List order is the flying order and also the index space used by every remove,
		/// move and action-change event, so indexes sent by a client refer to this order.
		/// </summary>
		private readonly List<MyAutopilotWaypoint> m_waypoints = new List<MyAutopilotWaypoint>();

		/// <summary>
		/// Selection made in the waypoint listbox on this machine; it is neither serialized nor
		/// synchronized.
		/// </summary>
		private List<MyAutopilotWaypoint> m_selectedWaypoints = new List<MyAutopilotWaypoint>();

		private bool m_isSelected;

		/// <summary>
		/// Builder kept by Deserialize until OnAddedToContainer applies it.
		/// </summary>
		private MyObjectBuilder_BasicMissionAutopilot m_obToDeserialize;

		/// <summary>
		/// Waypoint treated as current. UpdateCurrentWaypoint resets it to the first entry and
		/// AdvanceWaypoint steps it when the current one is removed; Serialize saves it as its own
		/// builder.
		/// </summary>
		private MyAutopilotWaypoint m_currentWaypoint;

		private MyTerminalBlock m_terminalBlock;

		/// <summary>
		/// Toolbar used while editing a waypoint's actions; the setup button replaces it with a
		/// one-slot button-panel toolbar each time the dialog opens.
		/// </summary>
		private MyToolbar m_waypointActionsToolbar = new MyToolbar(MyToolbarType.Ship, 9, 1);

		/// <summary>
		/// GPS entries picked in the GPS listbox, waiting to be added as waypoints by the Add
		/// button, which clears them after sending.
		/// </summary>
		private readonly List<IMyGps> m_selectedGpsLocations = new List<IMyGps>();

		/// <summary>
		/// Direction for Patrol stepping in AdvanceWaypoint. Serialize does not write it, so it
		/// starts forward after a load.
		/// </summary>
		private bool m_patrolDirectionForward = true;

		public bool IsSelected
		{
			get
			{
				return m_isSelected;
			}
			// Only a real change of value acts. On the server, for a working block outside combat
			// state, deselecting clears the AI system's movement waypoints, while selecting pushes
			// mode and route only when this block's AI component is activated; a selected but
			// inactive block leaves the AI system as it was.
			set
			{
				if (m_isSelected != value)
				{
					m_isSelected = value;
					if (Sync.IsServer && base.Entity is MyCubeBlock ent && ent.IsWorking && !ent.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive)
					{
						MyAiBlockSystem aiBlockSystem = ent.CubeGrid.GridSystems.AiBlockSystem;
						bool flag = ((VRage.Game.ModAPI.Ingame.IMyEntity)base.Entity).Components.TryGet<IMyAiBlockComponent>(out var component) && component.IsActivated;
						if (!m_isSelected)
						{
							aiBlockSystem.SetMovementWaypoints(null);
						}
						else if (flag)
						{
							aiBlockSystem.SetMovementFlightMode(m_mode.Value);
							aiBlockSystem.SetMovementWaypoints(m_waypoints);
						}
					}
				}
			}
		}

		public MyStringId MissionName => MySpaceTexts.BasicMission_Autopilot;

		public int TerminalControlCreationPriority { get; set; }

		public FlightMode Mode => m_mode.Value;

		public override string ComponentTypeDebugString => "BasicMissionAutopilot";

		public event Action<MyAutopilotWaypoint> OnNewWaypointCreated;

		/// <summary>
		/// Static, so one copied setup is shared by every autopilot in the process; the Paste
		/// button is enabled only while it is non-null.
		/// </summary>
		public static MyObjectBuilder_AutopilotClipboard Clipboard { get; private set; }

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			if (definition is MyBasicMissionAutopilotDefinition myBasicMissionAutopilotDefinition)
			{
				UniqueSelectionId = myBasicMissionAutopilotDefinition.UniqueSelectionId;
			}
			UpdateSbForFlightBlock(null);
		}

		/// <summary>
		/// Mode is saved as its integer value. Waypoints is assigned only when the route has at
		/// least one entry, and the current waypoint is stored as a separate builder rather than as
		/// an index into the list.
		/// </summary>
		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			MyObjectBuilder_BasicMissionAutopilot myObjectBuilder_BasicMissionAutopilot = (MyObjectBuilder_BasicMissionAutopilot)base.Serialize(copy);
			myObjectBuilder_BasicMissionAutopilot.Mode = (int)m_mode.Value;
			if (m_waypoints.Count > 0)
			{
				myObjectBuilder_BasicMissionAutopilot.Waypoints = new List<MyObjectBuilder_AutopilotWaypoint>();
				foreach (MyAutopilotWaypoint waypoint in m_waypoints)
				{
					myObjectBuilder_BasicMissionAutopilot.Waypoints.Add(waypoint.GetObjectBuilder());
				}
			}
			if (m_currentWaypoint != null)
			{
				myObjectBuilder_BasicMissionAutopilot.CurrentWaypoint = m_currentWaypoint.GetObjectBuilder();
			}
			return myObjectBuilder_BasicMissionAutopilot;
		}

		/// <summary>
		/// Only stores the builder; mode, waypoints and current waypoint are applied later in
		/// OnAddedToContainer.
		/// </summary>
		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);
			m_obToDeserialize = (MyObjectBuilder_BasicMissionAutopilot)builder;
		}

		public override bool IsSerialized()
		{
			return true;
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();
			// Saved waypoints are appended to whatever the list already holds, in saved order.
			if (m_obToDeserialize != null)
			{
				m_mode.SetLocalValue((FlightMode)m_obToDeserialize.Mode);
				if (m_obToDeserialize.Waypoints != null)
				{
					foreach (MyObjectBuilder_AutopilotWaypoint waypoint in m_obToDeserialize.Waypoints)
					{
						m_waypoints.Add(new MyAutopilotWaypoint(waypoint));
					}
				}
				if (m_obToDeserialize.CurrentWaypoint != null)
				{
					// The current waypoint is built as a new object from its own builder instead
					// of being looked up among the loaded waypoints.
					m_currentWaypoint = new MyAutopilotWaypoint(m_obToDeserialize.CurrentWaypoint);
				}
			}
			// Refreshes the waypoint listbox whenever AddWaypoint or AddWaypointBroadcast creates
			// a waypoint.
			OnNewWaypointCreated += delegate
			{
				UpdateVisuals(base.Entity.GetType(), "ID_WAYPOINT_SELECTOR");
			};
			// Every mode change refreshes the combo box; only the server forwards the new mode to
			// the AI system, and only for a working block outside combat state.
			m_mode.ValueChanged += delegate
			{
				UpdateVisuals(base.Entity.GetType(), "ID_MODE_SELECTOR_COMBOBOX");
				if (Sync.IsServer && base.Entity is MyCubeBlock myCubeBlock && myCubeBlock.IsWorking && !myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive)
				{
					myCubeBlock.CubeGrid.GridSystems.AiBlockSystem?.SetMovementFlightMode(m_mode.Value);
				}
			};
			// Dropped after use so a later re-add does not apply the saved state a second time.
			m_obToDeserialize = null;
			m_waypointActionsToolbar.Init(null, base.Entity, checkPlayer: false);
			// Grid-level AI system events are attached to the grid the block is on now;
			// OnCubeGridChanged moves them when the block changes grid. The server-only event is
			// attached only on the server.
			if (base.Entity is MyTerminalBlock myTerminalBlock)
			{
				if (Sync.IsServer)
				{
					myTerminalBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer += OnActiveAiComponentChangedServer;
				}
				myTerminalBlock.Components.ComponentAdded += Components_ComponentAdded;
				myTerminalBlock.CubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached += OnMovementWaypointReached;
				myTerminalBlock.IsWorkingChanged += Block_IsWorkingChanged;
				myTerminalBlock.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnAiBlockSystemActiveComponentChanged;
				myTerminalBlock.CubeGridChanged += OnCubeGridChanged;
			}
			// The HUD getter and UpdateDetailedInfo dereference this field, so they expect the
			// component to sit on a terminal block.
			m_terminalBlock = base.Entity as MyTerminalBlock;
			UpdateDetailedInfo();
		}

		/// <summary>
		/// Detaches the three AI system handlers from the old grid and attaches them to the block's
		/// current grid, the server-only one on the server only, so waypoint-reached and
		/// active-component events keep arriving after the move.
		/// </summary>
		private void OnCubeGridChanged(IMyCubeGrid oldGrid)
		{
			if (oldGrid is MyCubeGrid myCubeGrid)
			{
				myCubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached -= OnMovementWaypointReached;
				myCubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged -= OnAiBlockSystemActiveComponentChanged;
				if (Sync.IsServer)
				{
					myCubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer -= OnActiveAiComponentChangedServer;
				}
			}
			if (base.Entity is MyTerminalBlock myTerminalBlock2)
			{
				myTerminalBlock2.CubeGrid.GridSystems.AiBlockSystem.MovementWaypointReached += OnMovementWaypointReached;
				myTerminalBlock2.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnAiBlockSystemActiveComponentChanged;
				if (Sync.IsServer)
				{
					myTerminalBlock2.CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChangedServer += OnActiveAiComponentChangedServer;
				}
			}
		}

		/// <summary>
		/// Gives each AI component added to this block a HUD error getter. It returns a newline
		/// plus the error text, with color markup removed, when the grid has no active combat AI
		/// block anywhere (sameConstruct false), and an empty string otherwise.
		/// </summary>
		private void Components_ComponentAdded(Type arg1, IMyEntityComponentBase arg2)
		{
			if (arg2 is IMyAiBlockComponent myAiBlockComponent)
			{
				myAiBlockComponent.HudErrorStringGetter = delegate
				{
					string text = "";
					if (!m_terminalBlock.CubeGrid.GridSystems.AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.Combat, sameConstruct: false))
					{
						text = Environment.NewLine + MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString();
					}
					return text;
				};
			}
		}

		/// <summary>
		/// Only refreshes the status texts; the reached waypoint is not read and m_currentWaypoint
		/// is not stepped here.
		/// </summary>
		private void OnMovementWaypointReached(MyAutopilotWaypoint obj)
		{
			UpdateSbForFlightBlock(null);
			UpdateDetailedInfo();
		}

		/// <summary>
		/// On the server, for a selected block outside combat state, losing working state or an
		/// inactive AI component clears the route in the AI system; otherwise mode and route are
		/// pushed again. The flight detail text is refreshed on every call.
		/// </summary>
		private void Block_IsWorkingChanged(MyCubeBlock obj)
		{
			if (Sync.IsServer && IsSelected && base.Entity is MyCubeBlock ent && !ent.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive)
			{
				MyAiBlockSystem aiBlockSystem = ent.CubeGrid.GridSystems.AiBlockSystem;
				bool flag = ((VRage.Game.ModAPI.Ingame.IMyEntity)base.Entity).Components.TryGet<IMyAiBlockComponent>(out var component) && component.IsActivated;
				if (!ent.IsWorking || !flag)
				{
					aiBlockSystem.SetMovementWaypoints(null);
				}
				else if (flag)
				{
					aiBlockSystem.SetMovementFlightMode(m_mode.Value);
					aiBlockSystem.SetMovementWaypoints(m_waypoints);
				}
			}
			UpdateSbForFlightBlock(null);
		}

		/// <summary>
		/// Mirrors the subscriptions made in OnAddedToContainer and OnCubeGridChanged, taking the
		/// AI system from the block's current grid.
		/// </summary>
		public override void OnBeforeRemovedFromContainer()
		{
			base.OnBeforeRemovedFromContainer();
			if (base.Entity is MyTerminalBlock myTerminalBlock)
			{
				MyAiBlockSystem aiBlockSystem = myTerminalBlock.CubeGrid.GridSystems.AiBlockSystem;
				if (Sync.IsServer)
				{
					aiBlockSystem.IsActiveComponentChangedServer -= OnActiveAiComponentChangedServer;
				}
				aiBlockSystem.IsActiveComponentChanged -= OnAiBlockSystemActiveComponentChanged;
				aiBlockSystem.MovementWaypointReached -= OnMovementWaypointReached;
				myTerminalBlock.Components.ComponentAdded -= Components_ComponentAdded;
				myTerminalBlock.IsWorkingChanged -= Block_IsWorkingChanged;
				myTerminalBlock.CubeGridChanged -= OnCubeGridChanged;
			}
		}

		/// <summary>
		/// Runs on every machine and only refreshes detailed info; route changes happen in the
		/// server-only handler below.
		/// </summary>
		private void OnAiBlockSystemActiveComponentChanged(IMyAiBlockComponent activeComponent)
		{
			UpdateDetailedInfo();
		}

		/// <summary>
		/// For a selected block on the server, ExecuteBehavior runs when this block's own AI
		/// component changed, or when a combat component changed while this block's AI component is
		/// activated. In the second case ExecuteBehavior decides from the combat component's
		/// IsActivated, not from this block's.
		/// </summary>
		private void OnActiveAiComponentChangedServer(IMyAiBlockComponent activeComponent)
		{
			if (Sync.IsServer && IsSelected && base.Entity is MyCubeBlock ent && ent.CubeGrid.GridSystems.AiBlockSystem != null)
			{
				MyAiBlockSystem aiBlockSystem = ent.CubeGrid.GridSystems.AiBlockSystem;
				if (activeComponent.Entity == base.Entity)
				{
					ExecuteBehavior(activeComponent, aiBlockSystem);
				}
				else if (activeComponent.AiBlockType == MyAiBlockType.Combat && ((VRage.Game.ModAPI.Ingame.IMyEntity)base.Entity).Components.TryGet<IMyAiBlockComponent>(out var myAiBlockComponent) && myAiBlockComponent.IsActivated)
				{
					ExecuteBehavior(activeComponent, aiBlockSystem);
				}
			}
		}

		/// <summary>
		/// For a working block outside combat state, pushes mode then route when the given
		/// component is activated, or clears the route when it is not. Info texts are refreshed
		/// either way.
		/// </summary>
		private void ExecuteBehavior(IMyAiBlockComponent activeComponent, MyAiBlockSystem aiBlockSystem)
		{
			if (base.Entity is MyCubeBlock ent && ent.IsWorking && !ent.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive)
			{
				if (activeComponent.IsActivated)
				{
					aiBlockSystem.SetMovementFlightMode(m_mode.Value);
					aiBlockSystem.SetMovementWaypoints(m_waypoints);
				}
				else
				{
					aiBlockSystem.SetMovementWaypoints(null);
				}
			}
			UpdateDetailedInfo();
			UpdateSbForFlightBlock(null);
		}

		/// <summary>
		/// Finds the first control registered for the block type with the given id and refreshes
		/// it; an id with no control does nothing.
		/// </summary>
		public static void UpdateVisuals(Type type, string id)
		{
			MyTerminalControlFactory.GetControls(type).FirstOrDefault((ITerminalControl x) => x.Id == id)?.UpdateVisual();
		}

		/// <summary>
		/// Registers the controls for block type T. Every Visible delegate hides the control unless
		/// the block's autopilot IsSelected. Click handlers work on the clicked block's component
		/// and send changes to the server through events.
		/// </summary>
		public void CreateTerminalControls<T>() where T : MyTerminalBlock
		{
			MyTerminalControlCombobox<T> myTerminalControlCombobox = new MyTerminalControlCombobox<T>("ID_MODE_SELECTOR_COMBOBOX", MySpaceTexts.BasicMissionAutopilot_Mode, MySpaceTexts.Blank);
			myTerminalControlCombobox.ComboBoxContent = delegate(List<MyTerminalControlComboBoxItem> x)
			{
				FillAutopilotModesCbBox(x);
			};
			myTerminalControlCombobox.Getter = (T x) => (long)GetMode(x);
			myTerminalControlCombobox.Setter = delegate(T x, long y)
			{
				SetMode(x, (FlightMode)(int)y);
			};
			// Limits serialized combo values to the FlightMode range; the listed keys come from
			// FillAutopilotModesCbBox.
			myTerminalControlCombobox.SetSerializerRange((int)MyEnum<FlightMode>.Range.Min, (int)MyEnum<FlightMode>.Range.Max);
			myTerminalControlCombobox.Visible = (T b) => IsVisible(b);
			MyTerminalControlFactory.AddControl(myTerminalControlCombobox);
			MyTerminalControlListbox<T> myTerminalControlListbox = new MyTerminalControlListbox<T>("ID_WAYPOINT_SELECTOR", MySpaceTexts.BasicMissionAutopilot_Waypoints, MySpaceTexts.BasicMissionAutopilot_Waypoints_Tooltip, multiSelect: true, 8)
			{
				SimpleFocusMode = true,
				ListContent = delegate(T x, ICollection<MyGuiControlListbox.Item> list1, ICollection<MyGuiControlListbox.Item> list2, ICollection<MyGuiControlListbox.Item> focusedItem)
				{
					FillWaypointsList(x, list1, list2);
				},
				ItemSelected = delegate(T x, List<MyGuiControlListbox.Item> y)
				{
					SelectWaypoint(x, y);
				}
			};
			myTerminalControlListbox.Visible = (T b) => IsVisible(b);
			MyTerminalControlFactory.AddControl(myTerminalControlListbox);
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("ID_AUTOPILOT_SETUP_ACTION_BUTTON", MySpaceTexts.PathRecorderBlock_SetupAction, MySpaceTexts.BasicMissionAutopilot_SetupAction_Tooltip, delegate(T self)
			{
				// The dialog opens only when no toolbar config screen is open and at least one
				// waypoint is selected; only the first selected waypoint is edited.
				if (MyGuiScreenToolbarConfigBase.Static == null && self.Components.TryGet<MyBasicMissionAutopilot>(out var component2) && component2.m_waypoints != null && component2.m_selectedWaypoints.Count > 0)
				{
					// Stored on the instance that registered these controls, while the waypoints
					// come from component2, the autopilot of the clicked block.
					m_waypointActionsToolbar = new MyToolbar(MyToolbarType.ButtonPanel, 1, 1);
					m_waypointActionsToolbar.Init(null, self, checkPlayer: false);
					int waypointIndex = 0;
					// waypointIndex counts entries up to the first selected waypoint and is the
					// index later sent to ChangeActions. Example: route [A, B, C] with B selected
					// stops at 1 and copies B's actions into slots 0, 1 and onward.
					foreach (MyAutopilotWaypoint waypoint in component2.m_waypoints)
					{
						int num = 0;
						if (waypoint == component2.m_selectedWaypoints[0])
						{
							if (waypoint.Actions == null)
							{
								break;
							}
							MyToolbarItem[] actions = waypoint.Actions;
							foreach (MyToolbarItem item in actions)
							{
								m_waypointActionsToolbar.SetItemAtIndex(num, item);
								num++;
							}
							break;
						}
						checked
						{
							waypointIndex++;
						}
					}
					// The config screen edits MyToolbarComponent.CurrentToolbar; AutoUpdate is
					// switched off while it is open and back on in the Closed handler.
					MyToolbarComponent.CurrentToolbar = m_waypointActionsToolbar;
					MyGuiScreenBase myGuiScreenBase = MyGuiSandbox.CreateScreen(MyPerGameSettings.GUI.ToolbarConfigScreen, 0, self, null);
					MyToolbarComponent.AutoUpdate = false;
					myGuiScreenBase.Closed += delegate
					{
						MyToolbarComponent.AutoUpdate = true;
						// Null slots are dropped, so the list is compacted: slots [X, null, Y]
						// become [X, Y], which ChangeActions writes into slots 0 and 1.
						List<ToolbarItem> list = new List<ToolbarItem>();
						foreach (MyToolbarItem item2 in MyToolbarComponent.CurrentToolbar.Items)
						{
							if (item2 != null)
							{
								list.Add(ToolbarItem.FromItem(item2));
							}
						}
						// If the selected waypoint was not found in the route, waypointIndex
						// equals the route length and ChangeActions rejects the call.
						MyMultiplayer.RaiseEvent(component2, (MyBasicMissionAutopilot x) => x.ChangeActions, waypointIndex, list);
					};
					MyGuiSandbox.AddScreen(myGuiScreenBase);
				}
			}, visible: false, enabled: false) { Enabled = (T x) => HasWaypointsSelected(x), Visible = (T b) => IsVisible(b) });
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("ID_DELETE_SELECTION_BUTTON", MySpaceTexts.PathRecorderBlock_DeleteSelected, MySpaceTexts.BasicMissionAutopilot_DeleteWaypoint_Tooltip, delegate(T b)
			{
				RemoveSelectedWaypoints(b);
			}, visible: false, enabled: false) { Enabled = (T x) => HasWaypointsSelected(x), Visible = (T b) => IsVisible(b) });
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("ID_UP_BUTTON", MySpaceTexts.BlockActionTitle_MoveWaypointUp, MySpaceTexts.BasicMissionAutopilot_Up_Tooltip, delegate(T b)
			{
				UpSelectedWaypoint(b);
			}, visible: false, enabled: false) { Enabled = (T x) => UpEnabled(x), Visible = (T b) => IsVisible(b) });
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("ID_DOWN_BUTTON", MySpaceTexts.BlockActionTitle_MoveWaypointDown, MySpaceTexts.BasicMissionAutopilot_Down_Tooltip, delegate(T b)
			{
				DownSelectedWaypoint(b);
			}, visible: false, enabled: false) { Enabled = (T x) => DownEnabled(x), Visible = (T b) => IsVisible(b) });
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("ID_ADD_BUTTON", MySpaceTexts.Add, MySpaceTexts.BasicMissionAutopilot_Add_Tooltip, delegate(T b)
			{
				AddSelectedGps(b);
			}, visible: false, enabled: false) { Enabled = (T x) => HasGpsSelected(x), Visible = (T b) => IsVisible(b) });
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlListbox<T>("ID_GPS_SELECTOR", MySpaceTexts.BlockPropertyTitle_GpsLocations, MySpaceTexts.BasicMissionAutopilot_GpsListbox_Tooltip, multiSelect: true, 8)
			{
				ItemSelected = delegate(T x, List<MyGuiControlListbox.Item> v)
				{
					SelectedGpsChanged(x, v);
				},
				ListContent = delegate(T x, ICollection<MyGuiControlListbox.Item> list1, ICollection<MyGuiControlListbox.Item> list2, ICollection<MyGuiControlListbox.Item> focusedItem)
				{
					FillGpsList(x, list1, list2);
				},
				Visible = (T b) => IsVisible(b)
			});
			// Reset needs a working block and, like Copy and Paste, is not offered when several
			// blocks are selected together.
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("Reset", MySpaceTexts.BlockActionTitle_WaypointReset, MySpaceTexts.BlockActionTooltip_WaypointReset, delegate(T b)
			{
				ResetWaypoint(b);
			}, visible: true, enabled: true) { Enabled = (T r) => r.IsWorking, SupportsMultipleBlocks = false, Visible = (T b) => IsVisible(b) });
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("Copy", MySpaceTexts.BlockActionTitle_RemoteCopy, MySpaceTexts.BasicMissionAutopilot_Copy_Tooltip, delegate(T b)
			{
				CopyAutopilotSetup(b);
			}, visible: false, enabled: false) { Enabled = (T r) => r.IsWorking, SupportsMultipleBlocks = false, Visible = (T b) => IsVisible(b) });
			// Paste also requires a setup on the static Clipboard.
			MyTerminalControlFactory.AddControl<T>(new MyTerminalControlButton<T>("Paste", MySpaceTexts.BlockActionTitle_RemotePaste, MySpaceTexts.BasicMissionAutopilot_Paste_Tooltip, delegate(T b)
			{
				PasteAutopilotSetup(b);
			}, visible: false, enabled: false) { Enabled = (T r) => r.IsWorking && Clipboard != null, SupportsMultipleBlocks = false, Visible = (T b) => IsVisible(b) });
		}

		/// <summary>
		/// Visibility follows IsSelected of the block's autopilot; blocks without the component
		/// show none of these controls.
		/// </summary>
		private static bool IsVisible<T>(T b) where T : MyTerminalBlock
		{
			if (b.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				return component.IsSelected;
			}
			return false;
		}

		/// <summary>
		/// Snapshots mode, the source block id and waypoint builders into the static Clipboard on
		/// this machine only; nothing goes over the network until Paste.
		/// </summary>
		public static void CopyAutopilotSetup<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				Clipboard = new MyObjectBuilder_AutopilotClipboard();
				Clipboard.FlightMode = (int)component.m_mode.Value;
				Clipboard.RemoteEntityId = block.EntityId;
				Clipboard.Waypoints = new List<MyObjectBuilder_AutopilotWaypoint>(component.m_waypoints.Count);
				foreach (MyAutopilotWaypoint waypoint in component.m_waypoints)
				{
					Clipboard.Waypoints.Add(waypoint.GetObjectBuilder());
				}
				block.RaisePropertiesChanged();
			}
		}

		/// <summary>
		/// Sends the whole clipboard to the server; the event handler applies it and is broadcast.
		/// </summary>
		public static void PasteAutopilotSetup<T>(T block) where T : MyTerminalBlock
		{
			if (Clipboard != null && block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				MyMultiplayer.RaiseEvent(component, (MyBasicMissionAutopilot x) => x.OnPasteAutopilotSetupStatic, Clipboard);
			}
		}

		/// <summary>
		/// Runs on the server after ownership and access validation, then on clients by broadcast.
		/// Assigning m_mode.Value fires ValueChanged, which on the server forwards the mode to the
		/// AI system. Afterwards the current waypoint is the first pasted entry, or null for an
		/// empty route.
		/// </summary>
		[Event(null, 1008)]
		[Reliable]
		[Server(ValidationType.Ownership | ValidationType.Access)]
		[Broadcast]
		private void OnPasteAutopilotSetupStatic(MyObjectBuilder_AutopilotClipboard clipboard)
		{
			if (base.Entity is MyTerminalBlock myTerminalBlock)
			{
				m_mode.Value = (FlightMode)clipboard.FlightMode;
				if (clipboard.Waypoints != null)
				{
					// The route is replaced only when the clipboard carries a waypoint list; with
					// a null list the old route stays and only the mode changes.
					m_waypoints.ClearAndTrim(clipboard.Waypoints.Count);
					foreach (MyObjectBuilder_AutopilotWaypoint waypoint in clipboard.Waypoints)
					{
						if (waypoint.Actions != null)
						{
							foreach (MyObjectBuilder_ToolbarItem action in waypoint.Actions)
							{
								// Terminal-block actions aimed at the block the setup was copied
								// from are retargeted to this block, so an action on the source
								// block acts on the pasting block; actions on other blocks keep
								// their ids. The received builders are edited in place.
								if (action is MyObjectBuilder_ToolbarItemTerminalBlock myObjectBuilder_ToolbarItemTerminalBlock && myObjectBuilder_ToolbarItemTerminalBlock.BlockEntityId == clipboard.RemoteEntityId)
								{
									myObjectBuilder_ToolbarItemTerminalBlock.BlockEntityId = myTerminalBlock.EntityId;
								}
							}
						}
						m_waypoints.Add(new MyAutopilotWaypoint(waypoint));
					}
				}
				UpdateCurrentWaypoint();
				myTerminalBlock.RaisePropertiesChanged();
			}
		}

		/// <summary>
		/// Getter and Setter cast the key straight to and from FlightMode, so each key must equal
		/// the integer value of the mode its label names.
		/// </summary>
		private static List<MyTerminalControlComboBoxItem> FillAutopilotModesCbBox(List<MyTerminalControlComboBoxItem> list)
		{
			list.Add(new MyTerminalControlComboBoxItem
			{
				Key = 0L,
				Value = MySpaceTexts.BlockPropertyTitle_FlightMode_Patrol
			});
			list.Add(new MyTerminalControlComboBoxItem
			{
				Key = 1L,
				Value = MySpaceTexts.BlockPropertyTitle_FlightMode_Circle
			});
			list.Add(new MyTerminalControlComboBoxItem
			{
				Key = 2L,
				Value = MySpaceTexts.BlockPropertyTitle_FlightMode_OneWay
			});
			return list;
		}

		/// <summary>
		/// The event is BroadcastExcept, so the client that raised it does not get it back; a
		/// client therefore resets its own current waypoint here.
		/// </summary>
		public static void ResetWaypoint<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				MyMultiplayer.RaiseEvent(component, (MyBasicMissionAutopilot x) => x.OnResetWaypoint);
				if (!Sync.IsServer)
				{
					component.UpdateCurrentWaypoint();
				}
			}
		}

		/// <summary>
		/// Moves the current waypoint back to the first entry and, on the server for a working
		/// block outside combat state, hands the whole route to the AI system again without setting
		/// the mode.
		/// </summary>
		[Event(null, 1234)]
		[Reliable]
		[Server]
		[BroadcastExcept]
		private void OnResetWaypoint()
		{
			UpdateCurrentWaypoint();
			if (Sync.IsServer && base.Entity is MyCubeBlock myCubeBlock && myCubeBlock.IsWorking && !myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive)
			{
				myCubeBlock.CubeGrid.GridSystems.AiBlockSystem?.SetMovementWaypoints(m_waypoints);
			}
		}

		/// <summary>
		/// Rebuilds the local selection from the items' UserData and refreshes the Up, Down, Delete
		/// and Setup buttons, whose Enabled state depends on it.
		/// </summary>
		private static void SelectWaypoint<T>(T block, List<MyGuiControlListbox.Item> selection) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				component.m_selectedWaypoints.Clear();
				if (selection.Count > 0)
				{
					foreach (MyGuiControlListbox.Item item in selection)
					{
						component.m_selectedWaypoints.Add(item.UserData as MyAutopilotWaypoint);
					}
				}
				WaypointsChanged(block);
				block.RaisePropertiesChanged();
			}
		}

		/// <summary>
		/// True when any selected waypoint is not first; whether an unselected entry lies above it
		/// is checked by CanMoveItemUp when the button is pressed.
		/// </summary>
		private static bool UpEnabled<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				foreach (MyAutopilotWaypoint selectedWaypoint in component.m_selectedWaypoints)
				{
					if (component.m_waypoints.IndexOf(selectedWaypoint) > 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True when any selected waypoint is before the last entry; CanMoveItemDown does the exact
		/// check when the button is pressed.
		/// </summary>
		private static bool DownEnabled<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				foreach (MyAutopilotWaypoint selectedWaypoint in component.m_selectedWaypoints)
				{
					if (component.m_waypoints.IndexOf(selectedWaypoint) < component.m_waypoints.Count - 1)
					{
						return true;
					}
				}
			}
			return false;
		}

		private static bool HasWaypointsSelected<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				return component.m_selectedWaypoints.Count > 0;
			}
			return false;
		}

		private static bool HasGpsSelected<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				return component.m_selectedGpsLocations.Count > 0;
			}
			return false;
		}

		/// <summary>
		/// Sends only indexes that have an unselected waypoint somewhere above them. Example: in
		/// [A, B, C, D], selecting A and B sends nothing, since B has only the selected A above it;
		/// selecting B and C sends [1, 2].
		/// </summary>
		private static void UpSelectedWaypoint<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component) && component.m_selectedWaypoints != null && component.m_selectedWaypoints.Count > 0)
			{
				List<int> list = new List<int>(component.m_selectedWaypoints.Count);
				foreach (MyAutopilotWaypoint selectedWaypoint in component.m_selectedWaypoints)
				{
					int num = component.m_waypoints.IndexOf(selectedWaypoint);
					if (component.CanMoveItemUp(num))
					{
						list.Add(num);
					}
				}
				if (list.Count > 0)
				{
					MyMultiplayer.RaiseEvent(component, (MyBasicMissionAutopilot x) => x.MoveWaypointsIndex, true, list);
				}
			}
		}

		/// <summary>
		/// Mirror of UpSelectedWaypoint: selecting B and C in [A, B, C, D] sends [1, 2], which the
		/// server swaps starting from the last index.
		/// </summary>
		private static void DownSelectedWaypoint<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component) && component.m_selectedWaypoints != null && component.m_selectedWaypoints.Count > 0)
			{
				List<int> list = new List<int>(component.m_selectedWaypoints.Count);
				foreach (MyAutopilotWaypoint selectedWaypoint in component.m_selectedWaypoints)
				{
					int num = component.m_waypoints.IndexOf(selectedWaypoint);
					if (component.CanMoveItemDown(num))
					{
						list.Add(num);
					}
				}
				if (list.Count > 0)
				{
					MyMultiplayer.RaiseEvent(component, (MyBasicMissionAutopilot x) => x.MoveWaypointsIndex, false, list);
				}
			}
		}

		/// <summary>
		/// Sends positions and names as parallel arrays in selection order and clears the GPS
		/// selection locally; the waypoints appear when the server event runs and is broadcast.
		/// </summary>
		private static void AddSelectedGps<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component) && component.m_selectedGpsLocations.Count > 0)
			{
				int count = component.m_selectedGpsLocations.Count;
				Vector3D[] array = new Vector3D[count];
				string[] array2 = new string[count];
				for (int i = 0; i < count; i++)
				{
					array[i] = component.m_selectedGpsLocations[i].Coords;
					array2[i] = component.m_selectedGpsLocations[i].Name;
				}
				MyMultiplayer.RaiseEvent(component, (MyBasicMissionAutopilot x) => x.AddWaypoints, array, array2);
				component.m_selectedGpsLocations.Clear();
				block.RaisePropertiesChanged();
			}
		}

		/// <summary>
		/// Sorted ascending because RemoveWaypoints walks the array from its end; a selected
		/// waypoint no longer in the route gives -1, which the server skips.
		/// </summary>
		private static void RemoveSelectedWaypoints<T>(T block) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component) && component.m_selectedWaypoints.Count > 0)
			{
				int[] array = new int[component.m_selectedWaypoints.Count];
				for (int i = 0; i < component.m_selectedWaypoints.Count; i++)
				{
					MyAutopilotWaypoint w = component.m_selectedWaypoints[i];
					array[i] = component.m_waypoints.IndexOf(w);
				}
				Array.Sort(array);
				MyMultiplayer.RaiseEvent(component, (MyBasicMissionAutopilot x) => x.RemoveWaypoints, array);
				component.m_selectedWaypoints.Clear();
				block.RaisePropertiesChanged();
			}
		}

		/// <summary>
		/// Removing from the highest index down keeps the lower indexes valid. Example: [A, B, C,
		/// D] with [1, 3] removes D, then B, leaving [A, C]. Out-of-range entries are skipped, and
		/// removal goes by the waypoint object's first match in the list.
		/// </summary>
		[Event(null, 1708)]
		[Reliable]
		[Server(ValidationType.Ownership | ValidationType.Access)]
		[Broadcast]
		public void RemoveWaypoints(int[] indexes)
		{
			bool flag = false;
			for (int num = indexes.Length - 1; num >= 0; num--)
			{
				int num2 = indexes[num];
				if (num2 > -1 && num2 < m_waypoints.Count)
				{
					MyAutopilotWaypoint myAutopilotWaypoint = m_waypoints[num2];
					m_waypoints.Remove(myAutopilotWaypoint);
					if (m_currentWaypoint == myAutopilotWaypoint)
					{
						flag = true;
					}
				}
			}
			// When the current waypoint was removed and IndexOf no longer finds it,
			// AdvanceWaypoint starts from -1: Circle, OneWay and forward Patrol land on 0,
			// backward Patrol on 1 (0 with one waypoint), and an empty route gives null.
			if (flag)
			{
				AdvanceWaypoint();
			}
			if (m_terminalBlock != null)
			{
				m_terminalBlock.RaisePropertiesChanged();
			}
			OnWaypointsChanged();
		}

		/// <summary>
		/// Server-side live update: when this block holds the grid's active autopilot component and
		/// the active combat component sits on a MyFlightMovementBlock, the edited route is handed
		/// over with exchange set; otherwise nothing is sent from here.
		/// </summary>
		private void OnWaypointsChanged()
		{
			if (Sync.IsServer && base.Entity is MyCubeBlock myCubeBlock && !myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.CombatStateActive && myCubeBlock.IsWorking)
			{
				IMyAiBlockComponent activeAiComponent = myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Autopilot);
				if (activeAiComponent != null && activeAiComponent.Entity.EntityId == base.Entity.EntityId && myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Combat)?.Entity is MyFlightMovementBlock myFlightMovementBlock)
				{
					_ = myFlightMovementBlock.CurrentWaypoint;
					myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.SetMovementWaypoints(m_waypoints, exchange: true);
				}
			}
		}

		/// <summary>
		/// On the server, for a selected block with an activated AI component, replaces the AI
		/// system's flight detail text with a moving-to line naming the AI system's current
		/// movement waypoint. A missing or unnamed waypoint yields an empty builder, which still
		/// replaces the old text. The argument is not read.
		/// </summary>
		private void UpdateSbForFlightBlock(SyncBase obj)
		{
			if (Sync.IsServer && m_isSelected && base.Entity is MyCubeBlock myCubeBlock && ((VRage.Game.ModAPI.Ingame.IMyEntity)base.Entity).Components.TryGet<IMyAiBlockComponent>(out var component) && component.IsActivated)
			{
				StringBuilder stringBuilder = new StringBuilder();
				string text = "";
				MyAutopilotWaypoint movementWaypoint = myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.GetMovementWaypoint();
				if (movementWaypoint != null)
				{
					text = movementWaypoint.Name;
				}
				if (!string.IsNullOrEmpty(text))
				{
					MyTexts.AppendFormat(stringBuilder, MySpaceTexts.Autopilot_MovingToGPS, text);
				}
				myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = stringBuilder;
			}
		}

		/// <summary>
		/// Steps m_currentWaypoint according to the mode, starting from its index in the route, and
		/// notifies the block when the result changes.
		/// </summary>
		private void AdvanceWaypoint()
		{
			int num = m_waypoints.IndexOf(m_currentWaypoint);
			MyAutopilotWaypoint currentWaypoint = m_currentWaypoint;
			if (m_waypoints.Count > 0)
			{
				// Circle wraps: for the last of three waypoints, (2 + 1) % 3 = 0.
				if (m_mode.Value == FlightMode.Circle)
				{
					num = (num + 1) % m_waypoints.Count;
				}
				else if (m_mode.Value == FlightMode.Patrol)
				{
					if (m_patrolDirectionForward)
					{
						// Forward past the end reverses to the second-to-last entry: with 4
						// waypoints, 3 becomes 2; a single waypoint stays at 0.
						num++;
						if (num >= m_waypoints.Count)
						{
							if (m_waypoints.Count != 1)
							{
								num = m_waypoints.Count - 2;
							}
							else
							{
								num = 0;
							}
							m_patrolDirectionForward = false;
						}
					}
					else
					{
						// Backward past the start reverses to index 1: with 4 waypoints, 0 becomes
						// 1.
						num--;
						if (num < 0)
						{
							num = 1;
							if (m_waypoints.Count == 1)
							{
								num = 0;
							}
							m_patrolDirectionForward = true;
						}
					}
				}
				else if (m_mode.Value == FlightMode.OneWay)
				{
					// OneWay moves forward and also wraps to 0 after the last entry.
					num++;
					if (num >= m_waypoints.Count)
					{
						num = 0;
					}
				}
			}
			// Reached with an empty route (IndexOf gives -1) or with a mode no branch handles
			// while the index is outside the list.
			if (num < 0 || num >= m_waypoints.Count)
			{
				m_currentWaypoint = null;
				if (m_terminalBlock != null)
				{
					m_terminalBlock.RaisePropertiesChanged();
					m_terminalBlock.SetDetailedInfoDirty();
				}
			}
			else
			{
				m_currentWaypoint = m_waypoints[num];
				// The block is notified when the waypoint changed, or whenever the route has
				// exactly one entry, since stepping then returns the same waypoint.
				if (m_currentWaypoint != currentWaypoint || (m_waypoints.Count == 1 && m_terminalBlock != null))
				{
					m_terminalBlock.RaisePropertiesChanged();
					m_terminalBlock.SetDetailedInfoDirty();
				}
			}
			UpdateDetailedInfo();
		}

		/// <summary>
		/// First waypoint, or null for an empty route. Adding, moving, pasting and resetting all
		/// call this, so each of them restarts the route from its first entry.
		/// </summary>
		private void UpdateCurrentWaypoint()
		{
			m_currentWaypoint = ((m_waypoints.Count <= 0) ? null : m_waypoints[0]);
		}

		/// <summary>
		/// Falls back to Patrol for a block without the component.
		/// </summary>
		private static FlightMode GetMode<T>(T block) where T : MyTerminalBlock
		{
			if (!block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				return FlightMode.Patrol;
			}
			return component.m_mode.Value;
		}

		/// <summary>
		/// Goes through the synced Value, which fires ValueChanged.
		/// </summary>
		private static void SetMode<T>(T block, FlightMode mode) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				component.m_mode.Value = mode;
			}
		}

		public void SetMode(FlightMode mode)
		{
			m_mode.Value = mode;
		}

		/// <summary>
		/// Both public AddWaypoint overloads that take a waypoint or GPS only raise a server event;
		/// the list is changed by the event handler.
		/// </summary>
		public void AddWaypoint(IMyAutopilotWaypoint waypoint)
		{
			MyMultiplayer.RaiseEvent(this, (MyBasicMissionAutopilot x) => x.AddWaypointBroadcast, waypoint.Matrix, waypoint.RelatedEntityId, waypoint.Name);
		}

		/// <summary>
		/// One GPS becomes one-element position and name arrays for AddWaypoints.
		/// </summary>
		public void AddWaypoint(IMyGps gps)
		{
			MyMultiplayer.RaiseEvent(this, (MyBasicMissionAutopilot x) => x.AddWaypoints, new Vector3D[1] { gps.Coords }, new string[1] { gps.Name });
		}

		/// <summary>
		/// null for an empty route.
		/// </summary>
		public IMyAutopilotWaypoint GetLastWaypoint()
		{
			if (m_waypoints.Count <= 0)
			{
				return null;
			}
			return m_waypoints[m_waypoints.Count - 1];
		}

		/// <summary>
		/// A null target list is ignored; entries are appended, so callers clear the list first if
		/// they want only the route.
		/// </summary>
		public void GetWaypoints(List<IMyAutopilotWaypoint> points)
		{
			if (points == null)
			{
				return;
			}
			foreach (MyAutopilotWaypoint waypoint in m_waypoints)
			{
				IMyAutopilotWaypoint myAutopilotWaypoint = waypoint;
				if (myAutopilotWaypoint != null)
				{
					points.Add(myAutopilotWaypoint);
				}
			}
		}

		/// <summary>
		/// Collects the index of every entry matching the given waypoint and sends them to
		/// RemoveWaypoints; with no match an empty array is sent, which removes nothing but still
		/// raises the change notifications.
		/// </summary>
		public void RemoveWaypoint(IMyAutopilotWaypoint waypoint)
		{
			List<int> list = new List<int>();
			foreach (MyAutopilotWaypoint waypoint2 in m_waypoints)
			{
				if (waypoint == waypoint2)
				{
					list.Add(m_waypoints.IndexOf(waypoint2));
				}
			}
			MyMultiplayer.RaiseEvent(this, (MyBasicMissionAutopilot x) => x.RemoveWaypoints, list.ToArray());
		}

		/// <summary>
		/// Sends every index from 0 to Count - 1; RemoveWaypoints removes them from the back.
		/// </summary>
		public void ClearWaypoints()
		{
			int[] array = new int[m_waypoints.Count];
			for (int i = 0; i < m_waypoints.Count; i++)
			{
				array[i] = i;
			}
			MyMultiplayer.RaiseEvent(this, (MyBasicMissionAutopilot x) => x.RemoveWaypoints, array);
		}

		/// <summary>
		/// Validated on the server, then broadcast. After moving, the current waypoint resets to
		/// the first entry and OnWaypointsChanged may hand the new order to the AI system. A null
		/// list does nothing.
		/// </summary>
		[Event(null, 1978)]
		[Reliable]
		[Server(ValidationType.Ownership | ValidationType.Access)]
		[Broadcast]
		public void MoveWaypointsIndex(bool up, List<int> indexes)
		{
			if (indexes == null)
			{
				return;
			}
			if (up)
			{
				OnMoveWaypointsUp(indexes);
			}
			else
			{
				OnMoveWaypointsDown(indexes);
			}
			UpdateCurrentWaypoint();
			if (m_terminalBlock != null)
			{
				m_terminalBlock.RaisePropertiesChanged();
			}
			OnWaypointsChanged();
		}

		/// <summary>
		/// Swaps from the highest index down so adjacent selected waypoints move together: [A, B,
		/// C, D] with [1, 2] swaps 2 and 3, giving [A, B, D, C], then 1 and 2, giving [A, D, B, C].
		/// </summary>
		private void OnMoveWaypointsDown(List<int> indexes)
		{
			for (int num = indexes.Count - 1; num >= 0; num--)
			{
				int index = indexes[num];
				SwapWaypoints(index, index + 1);
			}
		}

		/// <summary>
		/// Swaps in list order; with ascending [1, 2] on [A, B, C, D], swapping 0 and 1 then 1 and
		/// 2 gives [B, C, A, D].
		/// </summary>
		private void OnMoveWaypointsUp(List<int> indexes)
		{
			for (int i = 0; i < indexes.Count; i++)
			{
				SwapWaypoints(indexes[i] - 1, indexes[i]);
			}
		}

		/// <summary>
		/// Out-of-range pairs are ignored, so moving index 0 up, swap(-1, 0), leaves the list
		/// unchanged.
		/// </summary>
		private void SwapWaypoints(int index1, int index2)
		{
			if (index1 < 0 || index2 < 0 || index1 >= m_waypoints.Count || index2 >= m_waypoints.Count)
			{
				return;
			}
			MyAutopilotWaypoint value = m_waypoints[index1];
			MyAutopilotWaypoint value2 = m_waypoints[index2];
			m_waypoints[index1] = value2;
			m_waypoints[index2] = value;
		}

		/// <summary>
		/// Refreshes the four buttons whose Enabled state depends on the waypoint selection.
		/// </summary>
		private static void WaypointsChanged<T>(T block) where T : MyTerminalBlock
		{
			UpdateVisuals(block.GetType(), "ID_UP_BUTTON");
			UpdateVisuals(block.GetType(), "ID_DOWN_BUTTON");
			UpdateVisuals(block.GetType(), "ID_DELETE_SELECTION_BUTTON");
			UpdateVisuals(block.GetType(), "ID_AUTOPILOT_SETUP_ACTION_BUTTON");
		}

		/// <summary>
		/// After the index and list pass validation, calls InitToolbar on the waypoint, then writes
		/// the received items into slots from 0 in order, stopping when Actions is null or full;
		/// extra items are dropped.
		/// </summary>
		[Event(null, 2226)]
		[Reliable]
		[Server(ValidationType.Ownership | ValidationType.Access)]
		[Broadcast]
		public void ChangeActions(int waypointIndex, List<ToolbarItem> actions)
		{
			if (waypointIndex < 0 || m_waypoints.Count <= waypointIndex || actions == null)
			{
				return;
			}
			if (base.Entity is MyTerminalBlock myTerminalBlock)
			{
				m_waypoints[waypointIndex].InitToolbar();
				int num = 0;
				foreach (ToolbarItem action in actions)
				{
					if (m_waypoints[waypointIndex].Actions == null || num >= m_waypoints[waypointIndex].Actions.Length)
					{
						break;
					}
					m_waypoints[waypointIndex].Actions[num] = ToolbarItem.ToItem(action);
					num++;
				}
				WaypointsChanged(myTerminalBlock);
				UpdateVisuals(myTerminalBlock.GetType(), "ID_WAYPOINT_SELECTOR");
				if (m_terminalBlock != null)
				{
					m_terminalBlock.RaisePropertiesChanged();
				}
			}
			OnWaypointsChanged();
		}

		/// <summary>
		/// Uses the shorter array: 3 positions with 2 names adds 2 waypoints. Each goes through the
		/// local AddWaypoint overload, and the AI system is offered the new route once at the end.
		/// </summary>
		[Event(null, 2253)]
		[Reliable]
		[Server(ValidationType.Ownership | ValidationType.Access)]
		[Broadcast]
		public void AddWaypoints(Vector3D[] positions, string[] names)
		{
			if (positions == null || names == null)
			{
				return;
			}
			int count = Math.Min(positions.Length, names.Length);
			for (int i = 0; i < count; i++)
			{
				AddWaypoint(positions[i], names[i]);
			}
			OnWaypointsChanged();
		}

		/// <summary>
		/// Builds a waypoint from a full matrix with ForceRotation set, unlike the position-only
		/// overload below, and appends it with an initialized toolbar. It does not call
		/// OnWaypointsChanged.
		/// </summary>
		[Event(null, 2273)]
		[Reliable]
		[Server(ValidationType.Ownership | ValidationType.Access)]
		[Broadcast]
		private void AddWaypointBroadcast(MatrixD Matrix, long RelatedEntityId, string Name)
		{
			MyAutopilotWaypoint myAutopilotWaypoint = new MyAutopilotWaypoint(Matrix.Translation, Name);
			myAutopilotWaypoint.Matrix = Matrix;
			myAutopilotWaypoint.Name = Name;
			myAutopilotWaypoint.RelatedEntityId = RelatedEntityId;
			myAutopilotWaypoint.ForceRotation = true;
			myAutopilotWaypoint.InitToolbar();
			m_waypoints.Add(myAutopilotWaypoint);
			UpdateCurrentWaypoint();
			this.OnNewWaypointCreated.InvokeIfNotNull(myAutopilotWaypoint);
			WaypointsChanged(base.Entity as MyTerminalBlock);
		}

		/// <summary>
		/// Local add that raises no network event. An optional item goes into action slot 0 after
		/// InitToolbar. OnNewWaypointCreated then refreshes the waypoint listbox through the
		/// handler set in OnAddedToContainer.
		/// </summary>
		public void AddWaypoint(Vector3D position, string name, MyToolbarItem item = null)
		{
			MyAutopilotWaypoint myAutopilotWaypoint = new MyAutopilotWaypoint(position, name, null, null, false);
			myAutopilotWaypoint.InitToolbar();
			if (item != null)
			{
				myAutopilotWaypoint.Actions[0] = item;
			}
			m_waypoints.Add(myAutopilotWaypoint);
			UpdateCurrentWaypoint();
			this.OnNewWaypointCreated.InvokeIfNotNull(myAutopilotWaypoint);
			WaypointsChanged(base.Entity as MyTerminalBlock);
		}

		/// <summary>
		/// Scratch builders shared by all instances and reused for every row in FillWaypointsList,
		/// which clears them before and after each row.
		/// </summary>
		private static readonly StringBuilder m_tempName = new StringBuilder();

		private static readonly StringBuilder m_tempTooltip = new StringBuilder();

		private static readonly StringBuilder m_tempActions = new StringBuilder();

		/// <summary>
		/// Builds one row per waypoint. The label is the name plus an action count, for example
		/// Dock [2 Actions] or Dock [1 Action]. The tooltip is the plain name, a newline, the
		/// coordinates and, when any action exists, the action names. UserData holds the waypoint,
		/// which SelectWaypoint reads back, and rows for selected waypoints also go into the
		/// selected list.
		/// </summary>
		private static void FillWaypointsList<T>(T block, ICollection<MyGuiControlListbox.Item> list, ICollection<MyGuiControlListbox.Item> selectedList) where T : MyTerminalBlock
		{
			if (!block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				return;
			}
			m_tempName.Clear();
			m_tempTooltip.Clear();
			m_tempActions.Clear();
			foreach (MyAutopilotWaypoint waypoint in component.m_waypoints)
			{
				m_tempName.Append(waypoint.Name);
				int num = 0;
				m_tempActions.Append("\nActions:");
				if (waypoint.Actions != null)
				{
					MyToolbarItem[] actions = waypoint.Actions;
					foreach (MyToolbarItem myToolbarItem in actions)
					{
						if (myToolbarItem != null)
						{
							m_tempActions.Append("\n");
							// Each action is updated against this block before its display name is
							// read.
							myToolbarItem.Update(component.m_terminalBlock);
							m_tempActions.AppendStringBuilder(myToolbarItem.DisplayName);
							checked
							{
								num++;
							}
						}
					}
				}
				// The tooltip copies the name before the count suffix is appended below.
				m_tempTooltip.AppendStringBuilder(m_tempName);
				m_tempTooltip.Append('\n');
				m_tempTooltip.Append(waypoint.Coords);
				if (num > 0)
				{
					m_tempName.Append(" [");
					m_tempName.Append(num);
					if (num > 1)
					{
						m_tempName.Append(" Actions]");
					}
					else
					{
						m_tempName.Append(" Action]");
					}
					m_tempTooltip.AppendStringBuilder(m_tempActions);
				}
				MyGuiControlListbox.Item item = new MyGuiControlListbox.Item(m_tempName, m_tempTooltip.ToString(), null, waypoint);
				list.Add(item);
				foreach (MyAutopilotWaypoint selectedWaypoint in component.m_selectedWaypoints)
				{
					if (selectedWaypoint == waypoint)
					{
						selectedList.Add(item);
					}
				}
				m_tempName.Clear();
				m_tempTooltip.Clear();
				m_tempActions.Clear();
			}
		}

		/// <summary>
		/// Rebuilds the GPS selection from the items' UserData and refreshes the Add button, whose
		/// Enabled state depends on it.
		/// </summary>
		private static void SelectedGpsChanged<T>(T block, List<MyGuiControlListbox.Item> selected) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				component.m_selectedGpsLocations.Clear();
				if (selected.Count > 0)
				{
					foreach (MyGuiControlListbox.Item item in selected)
					{
						component.m_selectedGpsLocations.Add((IMyGps)item.UserData);
					}
				}
				block.RaisePropertiesChanged();
				UpdateVisuals(block.GetType(), "ID_ADD_BUTTON");
			}
		}

		/// <summary>
		/// Lists the local player's GPS entries sorted by name, ignoring case under the invariant
		/// culture, and marks those already in the selection.
		/// </summary>
		private static void FillGpsList<T>(T block, ICollection<MyGuiControlListbox.Item> gpsItemList, ICollection<MyGuiControlListbox.Item> selectedGpsItemList) where T : MyTerminalBlock
		{
			if (block.Components.TryGet<MyBasicMissionAutopilot>(out var component))
			{
				List<IMyGps> toList = new List<IMyGps>();
				MySession.Static.Gpss.GetGpsList(MySession.Static.LocalPlayerId, toList);
				toList.SortNoAlloc((IMyGps x, IMyGps y) => string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase));
				foreach (IMyGps item in toList)
				{
					MyGuiControlListbox.Item item2 = new MyGuiControlListbox.Item(new StringBuilder(item.Name), null, null, item);
					gpsItemList.Add(item2);
					if (component.m_selectedGpsLocations.Contains(item))
					{
						selectedGpsItemList.Add(item2);
					}
				}
			}
		}

		/// <summary>
		/// True when some waypoint above the index is unselected, so the selected one can shift
		/// past it; -1 (not in the route) and a selected run at the top give false.
		/// </summary>
		private bool CanMoveItemUp(int index)
		{
			if (index == -1)
			{
				return false;
			}
			for (int num = index - 1; num >= 0; num--)
			{
				if (!m_selectedWaypoints.Contains(m_waypoints[num]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when some waypoint below the index is unselected; -1 and a selected run at the
		/// bottom give false.
		/// </summary>
		private bool CanMoveItemDown(int index)
		{
			if (index == -1)
			{
				return false;
			}
			for (int i = index + 1; i < m_waypoints.Count; i++)
			{
				if (!m_selectedWaypoints.Contains(m_waypoints[i]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Empties this component's DetailedInfo. When the block's DetailedInfo is a different
		/// StringBuilder object, it marks the block's info dirty and raises a property change. It
		/// expects m_terminalBlock to be set by OnAddedToContainer.
		/// </summary>
		private void UpdateDetailedInfo()
		{
			DetailedInfo.Clear();
			if (m_terminalBlock.DetailedInfo != DetailedInfo)
			{
				m_terminalBlock.SetDetailedInfoDirty();
				m_terminalBlock.RaisePropertiesChanged();
			}
		}

		public void CreateTerminalInterfaceControls<T>() where T : Sandbox.ModAPI.IMyTerminalBlock
		{
		}
	}
}
