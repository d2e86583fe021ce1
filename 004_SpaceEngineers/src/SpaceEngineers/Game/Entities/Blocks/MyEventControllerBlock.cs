/*
 * Runs a grid block that watches one selected event component and, when that component calls
 * TriggerAction, activates every second slot of its own toolbar, starting from the given index.
 * Block references from a saved world arrive as raw ids in m_selectedBlockIds;
 * ProcessSelectedBlocks resolves them into m_selectedBlocks over later updates, and triggering
 * stays blocked until that finishes. Terminal buttons send selection and toolbar edits to the
 * server through multiplayer events, and each handler applies the change on every machine. On the
 * server, grid splits, block removals and connection changes call CheckActionsAndTriggerRelation,
 * which drops toolbar slots and selected blocks no longer in the controller's logical grid group,
 * retrying each tenth frame while grids are still being rearranged.
 */
using VRage.ModAPI;
using VRage.Game;
using VRage.ObjectBuilder;
using VRage.Game.Entity;
using System;
using System.Linq;
using VRage.Sync;
using VRage.Game.Components;
using Sandbox.ModAPI;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.EntityComponents;
using System.Text;
using System.Collections.Generic;
using Sandbox.Engine.Multiplayer;
using VRage.Network;
using Sandbox.Game.Entities.Blocks;
using VRage.ModAPI.Ingame;
using VRage.Game.ModAPI;
using VRage.Game.Entity.UseObject;
using VRage.Game.Gui;
using VRage.Game.ModAPI.Ingame;
using VRage;
using VRage.Utils;
using Havok;
using VRage.Game.Models;
using VRage.Groups;
using VRageRender;
using VRage.Input;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using VRageMath;

namespace SpaceEngineers.Game.Entities.Blocks
{
	[MyCubeBlockType(typeof(MyObjectBuilder_EventControllerBlock))]
	[MyTerminalInterface(new Type[]
	{
		typeof(IMyEventControllerBlock),
		typeof(Sandbox.ModAPI.Ingame.IMyEventControllerBlock)
	})]
	public sealed class MyEventControllerBlock : MyFunctionalBlock, IMyEventControllerBlock, Sandbox.ModAPI.Ingame.IMyEventControllerBlock
	{
		// Raised once for each toolbar slot index that TriggerAction activates, after that slot's
		// item has run.
		public event Action<int> ActionTriggered;

		Sandbox.ModAPI.IMyEventControllerEntityComponent IMyEventControllerBlock.SelectedEvent => m_selectedEvent;

		public MyToolbar Toolbar
		{
			get;
			set;
		}

		// Script-facing threshold; writes are clamped to 0..1, so 1.7 is stored as 1 and -0.2 as
		// 0.
		float Sandbox.ModAPI.Ingame.IMyEventControllerBlock.Threshold
		{
			get
			{
				return m_threshold.Value;
			}
			set
			{
				m_threshold.Value = MathHelper.Clamp(value, 0f, 1f);
			}
		}

		// True when the synced condition flag is set, which the terminal shows as the "lower"
		// choice of the Condition combobox (key 1).
		bool Sandbox.ModAPI.Ingame.IMyEventControllerBlock.IsLowerOrEqualCondition
		{
			get
			{
				return m_conditionInvert.Value;
			}
			set
			{
				m_conditionInvert.Value = value;
			}
		}

		bool Sandbox.ModAPI.Ingame.IMyEventControllerBlock.IsAndModeEnabled
		{
			get
			{
				return m_isAndModeEnabled.Value;
			}
			set
			{
				m_isAndModeEnabled.Value = value;
			}
		}

		// Sets up power, synced settings, the selected event and the toolbar from the saved
		// builder, then turns on tenth-frame updates so the first update processes saved block ids
		// and checks toolbar and selection relations.
		public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
		{
			MyEventControllerBlockDefinition myEventControllerBlockDefinition;
			// The power sink exists only when the definition is an event controller definition;
			// later code guards with a null check on ResourceSink before updating it.
			if ((myEventControllerBlockDefinition = (base.BlockDefinition as MyEventControllerBlockDefinition)) != null)
			{
				MyResourceSinkComponent myResourceSinkComponent = new MyResourceSinkComponent();
				// Power demand is the sink's maximum electricity input while the block is enabled
				// and functional, and zero otherwise.
				myResourceSinkComponent.Init(myEventControllerBlockDefinition.ResourceSinkGroup, myEventControllerBlockDefinition.RequiredPowerInput, () => Enabled && base.IsFunctional ? base.ResourceSink.MaxRequiredInputByType(MyResourceDistributorComponent.ElectricityId) : 0f, this);
				myResourceSinkComponent.IsPoweredChanged += OnIsPoweredChanged;
				base.ResourceSink = myResourceSinkComponent;
			}
			MyObjectBuilder_EventControllerBlock myObjectBuilder_EventControllerBlock = (MyObjectBuilder_EventControllerBlock)objectBuilder;
			m_conditionInvert.SetLocalValue(myObjectBuilder_EventControllerBlock.ConditionInvert);
			base.Init(objectBuilder, cubeGrid);
			m_isAndModeEnabled.SetLocalValue(myObjectBuilder_EventControllerBlock.ANDGate);
			m_threshold.SetLocalValue(myObjectBuilder_EventControllerBlock.Threshold);
			// Keeps a loaded threshold inside the same 0..1 range that the script setter clamps
			// to.
			m_threshold.ValidateRange(0f, 1f);
			// Only the server watches setting changes and grid topology, because relation checks
			// and pruning of stale references run only there.
			if (Sync.IsServer)
			{
				m_threshold.ValueChanged += OnTriggeStateValueChanged;
				m_conditionInvert.ValueChanged += OnTriggeStateValueChanged;
				base.CubeGrid.OnGridSplit += OnGridSplit;
				base.CubeGrid.OnBlockRemoved += CubeGrid_OnBlockRemoved;
				base.CubeGrid.OnConnectionChanged += CubeGrid_OnConnectionChanged;
			}
			// Saved ids are kept raw here; the entities may not exist yet, so
			// ProcessSelectedBlocks turns them into m_selectedBlocks later.
			m_selectedBlockIds = myObjectBuilder_EventControllerBlock.SelectedBlocks;
			// A saved event id of zero is replaced by 1 so a fresh block still starts with an
			// event selected.
			if (myObjectBuilder_EventControllerBlock.SelectedEvent == 0L)
			{
				m_selectedEventId.SetLocalValue(1L);
			}
			else
			{
				m_selectedEventId.SetLocalValue(myObjectBuilder_EventControllerBlock.SelectedEvent);
			}
			// Picks the component whose UniqueSelectionId matches the stored id and marks it
			// selected; if no component matches, m_selectedEvent stays null and the GUI-dependent
			// controls stay hidden.
			foreach (MyComponentBase component in base.Components)
			{
				IMyEventControllerEntityComponent myEventControllerEntityComponent;
				if ((myEventControllerEntityComponent = (component as IMyEventControllerEntityComponent)) != null && myEventControllerEntityComponent.UniqueSelectionId == m_selectedEventId)
				{
					m_selectedEvent = myEventControllerEntityComponent;
					m_selectedEvent.IsSelected = true;
				}
			}
			// Subscribed after the initial selection so loading does not run the change handler
			// and clear m_selectedBlocks.
			m_selectedEventId.ValueChanged += OnSelectedEventIdChanged;
			Toolbar = new MyToolbar(MyToolbarType.ButtonPanel, 2, 10);
			// The ItemChanged handler is attached only after loading, so loading saved items does
			// not send a network event for each slot.
			Toolbar.Init(myObjectBuilder_EventControllerBlock.Toolbar, this);
			Toolbar.DrawNumbers = false;
			Toolbar.ItemChanged += Toolbar_ItemChanged;
			if (base.ResourceSink != null)
			{
				base.ResourceSink.Update();
			}
			m_colorHelper = new MyGridColorHelper();
			m_colorHelper.Init(base.CubeGrid);
			base.NeedsUpdate |= MyEntityUpdateEnum.EACH_10TH_FRAME;
		}

		// Any block removal is treated like a split: the relation check runs so references to
		// blocks that left the group can be pruned.
		private void CubeGrid_OnBlockRemoved(MySlimBlock obj)
		{
			OnGridSplit(null, null);
		}

		// A connection change only starts the tenth-frame watch; the next UpdateAfterSimulation10
		// performs the actual relation check.
		private void CubeGrid_OnConnectionChanged(MyCubeGrid arg1, GridLinkTypeEnum arg2)
		{
			StartTransitionWatch();
		}

		private void OnIsPoweredChanged()
		{
			base.ResourceSink.Update();
			UpdateIsWorking();
		}

		// Besides the base conditions, the block counts as working only while its sink is powered
		// with electricity.
		protected override bool CheckIsWorking()
		{
			return base.CheckIsWorking() && base.ResourceSink.IsPoweredByType(MyResourceDistributorComponent.ElectricityId);
		}

		private void OnGridSplit(MyCubeGrid originalGrid, MyCubeGrid newGrid)
		{
			CheckActionsAndTriggerRelation();
		}

		// Runs on every machine when the synced event id changes; each component's IsSelected is
		// recomputed, so exactly the components whose id matches become selected.
		private void OnSelectedEventIdChanged(SyncBase obj)
		{
			foreach (MyComponentBase component in base.Components)
			{
				IMyEventControllerEntityComponent myEventControllerEntityComponent;
				if ((myEventControllerEntityComponent = (component as IMyEventControllerEntityComponent)) != null)
				{
					myEventControllerEntityComponent.IsSelected = (myEventControllerEntityComponent.UniqueSelectionId == m_selectedEventId);
					if (myEventControllerEntityComponent.IsSelected)
					{
						// Switching to a different event hands the current block selection back to
						// the old component and empties the list, so the new event starts with no
						// selected blocks.
						if (m_selectedEvent != myEventControllerEntityComponent)
						{
							IMyEventComponentWithGui myEventComponentWithGui;
							if ((myEventComponentWithGui = (m_selectedEvent as IMyEventComponentWithGui)) != null && m_selectedBlocks.Count != 0)
							{
								myEventComponentWithGui.RemoveBlocks(m_selectedBlocks.Values);
								m_selectedBlocks.Clear();
							}
						}
						m_selectedEvent = myEventControllerEntityComponent;
					}
				}
			}
			// Dedicated servers have no terminal to show detailed info, so only clients clear it.
			if (!Sandbox.Engine.Platform.Game.IsDedicated)
			{
				base.DetailedInfo.Clear();
			}
		}

		// After the base handling, the sink recomputes demand through its callback, so disabling
		// drops required input to zero.
		protected override void OnEnabledChanged()
		{
			base.OnEnabledChanged();
			base.ResourceSink.Update();
			// On re-enable the selected GUI component is told to re-evaluate its values, and the
			// emissive state is refreshed either way.
			if (Enabled)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				if ((myEventComponentWithGui = (m_selectedEvent as IMyEventComponentWithGui)) != null)
				{
					myEventComponentWithGui.NotifyValuesChanged();
				}
			}
			this.CheckEmissiveState();
		}

		// Server-only handler for threshold and condition changes; it asks the selected GUI
		// component to re-evaluate against the new values.
		private void OnTriggeStateValueChanged(SyncBase obj)
		{
			IMyEventComponentWithGui myEventComponentWithGui;
			if ((myEventComponentWithGui = (m_selectedEvent as IMyEventComponentWithGui)) != null)
			{
				myEventComponentWithGui.NotifyValuesChanged();
			}
		}

		// Saves settings plus the union of resolved and still-pending block ids; for example
		// resolved {5, 7} and pending {7, 9} are stored once each as {5, 7, 9}.
		public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
		{
			MyObjectBuilder_EventControllerBlock myObjectBuilder_EventControllerBlock = (MyObjectBuilder_EventControllerBlock)base.GetObjectBuilderCubeBlock(copy);
			myObjectBuilder_EventControllerBlock.Toolbar = Toolbar.GetObjectBuilder();
			myObjectBuilder_EventControllerBlock.ANDGate = m_isAndModeEnabled.Value;
			myObjectBuilder_EventControllerBlock.Threshold = m_threshold.Value;
			myObjectBuilder_EventControllerBlock.SelectedEvent = m_selectedEventId.Value;
			myObjectBuilder_EventControllerBlock.ConditionInvert = m_conditionInvert.Value;
			HashSet<long> hashSet = new HashSet<long>();
			foreach (long key in m_selectedBlocks.Keys)
			{
				hashSet.Add(key);
			}
			if (m_selectedBlockIds != null)
			{
				foreach (long selectedBlockId in m_selectedBlockIds)
				{
					hashSet.Add(selectedBlockId);
				}
			}
			myObjectBuilder_EventControllerBlock.SelectedBlocks = new MySerializableList<long>(hashSet);
			return myObjectBuilder_EventControllerBlock;
		}

		// Tenth-frame updates double as a retry loop for relation checks; UpdateAfterSimulation10
		// switches them off again once no reconfiguration is pending.
		private void StartTransitionWatch()
		{
			base.NeedsUpdate |= MyEntityUpdateEnum.EACH_10TH_FRAME;
		}

		private void StopTransitionWatch()
		{
			base.NeedsUpdate &= ~MyEntityUpdateEnum.EACH_10TH_FRAME;
		}

		// Items highlighted in the available-blocks list, waiting for the add button.
		private List<MyGuiControlListbox.Item> m_selectedBlocksToAdd = new List<MyGuiControlListbox.Item>();

		// Items highlighted in the selected-blocks list, waiting for the remove button.
		private List<MyGuiControlListbox.Item> m_selectedBlocksToRemove = new List<MyGuiControlListbox.Item>();

		// Resolved selected blocks keyed by entity id; each entry has OnBlockClosing attached so
		// it drops out when the block closes.
		private Dictionary<long, IMyTerminalBlock> m_selectedBlocks = new Dictionary<long, IMyTerminalBlock>();

		// Set while a toolbar change received from the network is applied, so Toolbar_ItemChanged
		// does not send it back out.
		private bool m_syncing;

		// Set for the duration of TriggerAction so a nested call made while slots are activated
		// returns at once.
		private bool m_isTriggeringAction;

		private IMyEventControllerEntityComponent m_selectedEvent;

		// Saved ids not yet resolved into entities; null means there is nothing pending, and
		// TriggerAction refuses to run while it is not null.
		private MySerializableList<long> m_selectedBlockIds;

		private MyGridColorHelper m_colorHelper;

		// Synced with BothWays direction, like the other Sync fields below, so terminal edits made
		// on a client propagate.
		private readonly Sync<bool, SyncDirection.BothWays> m_isAndModeEnabled;

		private readonly Sync<float, SyncDirection.BothWays> m_threshold;

		private readonly Sync<long, SyncDirection.BothWays> m_selectedEventId;

		private readonly Sync<bool, SyncDirection.BothWays> m_conditionInvert;

		// Static, shared by every controller: toolbars of the controllers opened through the
		// Toolbar button, mirrored by Toolbar_ItemChanged and cleared when the config screen
		// closes.
		private static List<MyToolbar> m_openedToolbars;

		// Static flag that lets Toolbar_ItemChanged mirror a change to other open toolbars; it is
		// cleared during mirroring so the mirrored writes do not mirror again.
		private static bool m_shouldSetOtherToolbars;

		private const string CONST_AVAILABLE_BLOCKS = "AvailableBlocks";

		private const string CONST_SELECTED_BLOCKS = "SelectedBlocks";

		// Set during an update when any involved grid is still mid-transfer or waiting to attach,
		// which keeps the tenth-frame watch running.
		private bool m_gridBeingReconfigured;

		// Remembers that the waiting message was written, so detailed info is cleared once when
		// the pending ids are gone.
		private bool m_showingStateError;

		// Indexed by the startIndex passed to TriggerAction, so startIndex 0 uses the first entry
		// and 1 the second.
		private static MyStringHash[] m_emissiveStates = new MyStringHash[]
		{
			MyStringHash.GetOrCompute("State0"),
			MyStringHash.GetOrCompute("State1")
		};

		// The flag is reset before the check so that only a reconfiguration seen in this pass
		// keeps the tenth-frame updates alive.
		public override void UpdateAfterSimulation10()
		{
			base.UpdateAfterSimulation10();
			ProcessSelectedBlocks();
			m_gridBeingReconfigured = false;
			CheckActionsAndTriggerRelation();
			if (!m_gridBeingReconfigured)
			{
				StopTransitionWatch();
			}
		}

		// The hundredth-frame update is turned on by ProcessSelectedBlocks only while ids are
		// still pending; when it resolves new blocks, the SelectedBlocks control is redrawn.
		public override void UpdateAfterSimulation100()
		{
			base.UpdateAfterSimulation100();
			if (ProcessSelectedBlocks())
			{
				MyTerminalControlFactory.GetControls(GetType()).FirstOrDefault((ITerminalControl x) => x.Id == "SelectedBlocks")?.UpdateVisual();
			}
		}

		// Resolves pending saved ids into m_selectedBlocks and hands newly resolved blocks to the
		// selected GUI component; returns true when the dictionary size changed.
		private bool ProcessSelectedBlocks()
		{
			// Ends pending processing: stops the hundredth-frame polling and nulls the id list,
			// which also lets TriggerAction run again.
			void ProcessSelectedBlocksFinished()
			{
				base.NeedsUpdate &= ~MyEntityUpdateEnum.EACH_100TH_FRAME;
				m_selectedBlockIds = null;
			}
			if (m_selectedBlockIds == null)
			{
				return false;
			}
			int count = m_selectedBlocks.Count;
			List<IMyTerminalBlock> list = new List<IMyTerminalBlock>(m_selectedBlockIds.Count);
			IMyEventComponentWithGui comp;
			foreach (long selectedBlockId in m_selectedBlockIds)
			{
				IMyTerminalBlock myTerminalBlock = MyEntities.GetEntityById(selectedBlockId) as IMyTerminalBlock;
				if (myTerminalBlock != null && !m_selectedBlocks.ContainsKey(selectedBlockId))
				{
					// Dictionary.Add throws if the key is already present, so ids already
					// selected, for example through the terminal, are skipped here.
					m_selectedBlocks.Add(selectedBlockId, myTerminalBlock);
					myTerminalBlock.OnClosing += OnBlockClosing;
					list.Add(myTerminalBlock);
				}
			}
			if ((comp = (m_selectedEvent as IMyEventComponentWithGui)) != null)
			{
				comp.AddBlocks(list);
			}
			// Fast path when nothing was selected before and every id resolved; for example
			// pending {A, B} and both exist gives a count of 2 on each side.
			if (count == 0 && m_selectedBlockIds.Count == m_selectedBlocks.Count)
			{
				ProcessSelectedBlocksFinished();
			}
			else
			{
				// Otherwise resolved ids are struck from the pending list; for example pending {A,
				// B, C} with only A and B existing leaves {C}, and polling continues every
				// hundredth frame.
				foreach (long key in m_selectedBlocks.Keys)
				{
					if (m_selectedBlockIds.Remove(key))
					{
						SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
					}
				}
				if (m_selectedBlockIds.Count == 0)
				{
					ProcessSelectedBlocksFinished();
				}
				else
				{
					base.NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME;
				}
			}
			// The available list is redrawn because newly selected blocks must disappear from it.
			if (m_selectedBlocks.Count != count)
			{
				GetAvaibleBlocksListbox().UpdateVisual();
				return true;
			}
			return false;
		}

		// Terminal controls are built once per block type, and the static toolbar list is created
		// here; the lambdas use the block passed to them, except where base.BlockDefinition of the
		// building instance is read.
		protected override void CreateTerminalControls()
		{
			if (MyTerminalControlFactory.AreControlsCreated<MyEventControllerBlock>())
			{
				return;
			}
			m_createControlsForComponents = false;
			base.CreateTerminalControls();
			m_openedToolbars = new List<MyToolbar>();
			MyTerminalControlButton<MyEventControllerBlock> control = new MyTerminalControlButton<MyEventControllerBlock>("Toolbar", MySpaceTexts.EventControllerBlock_SelectActions_Title, MySpaceTexts.EventControllerBlock_SelectActions_Tooltip, delegate(MyEventControllerBlock self)
			{
				// Every press records the toolbar, but a config screen opens only when none is
				// open; while one is open, later presses only add toolbars that receive mirrored
				// edits.
				m_openedToolbars.Add(self.Toolbar);
				if (MyGuiScreenToolbarConfigBase.Static == null)
				{
					m_shouldSetOtherToolbars = true;
					if (base.BlockDefinition != null && ((MyCubeBlockDefinition)base.BlockDefinition).YesNoToolbarBackground && base.BlockDefinition.DisplayNameEnum.HasValue)
					{
						self.Toolbar.SetToolbarYesNoDescription(base.BlockDefinition.DisplayNameEnum.Value, self.m_selectedEvent.YesNoToolbarYesDescription, self.m_selectedEvent.YesNoToolbarNoDescription);
					}
					MyToolbarComponent.CurrentToolbar = self.Toolbar;
					MyGuiScreenBase myGuiScreenBase = MyGuiSandbox.CreateScreen(MyPerGameSettings.GUI.ToolbarConfigScreen, 0, self, null);
					// Automatic toolbar updates stay off while the screen is open and are
					// restored, together with clearing the opened list, when it closes.
					MyToolbarComponent.AutoUpdate = false;
					myGuiScreenBase.Closed += delegate
					{
						MyToolbarComponent.AutoUpdate = true;
						m_openedToolbars.Clear();
					};
					MyGuiSandbox.AddScreen(myGuiScreenBase);
				}
			});
			control.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(control);
			// Event selector: keys are component selection ids, and choosing one writes the synced
			// id and clears pending list highlights.
			MyTerminalControlCombobox<MyEventControllerBlock> control2 = new MyTerminalControlCombobox<MyEventControllerBlock>("AvailableEvents", MySpaceTexts.EventControllerBlock_AvailableEvents, MySpaceTexts.Blank)
			{
				ComboBoxContentWithBlock = delegate(MyEventControllerBlock x, ICollection<MyTerminalControlComboBoxItem> list)
				{
					x.FillEventsSelector(list);
				},
				Getter = (MyEventControllerBlock x) => (long)x.m_selectedEventId,
				Setter = delegate(MyEventControllerBlock x, long v)
				{
					x.SelectEvent(v);
				}
			};
			control2.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(control2);
			// Condition choice maps key 0 to "higher" (flag false) and key 1 to "lower" (flag
			// true); the setter treats any key other than 1 as false.
			MyTerminalControlCombobox<MyEventControllerBlock> control3 = new MyTerminalControlCombobox<MyEventControllerBlock>("Condition", MySpaceTexts.EventControllerBlock_Condition, MySpaceTexts.EventControllerBlock_Condition_Tooltip)
			{
				ComboBoxContentWithBlock = delegate(MyEventControllerBlock x, ICollection<MyTerminalControlComboBoxItem> list)
				{
					MyTerminalControlComboBoxItem item = new MyTerminalControlComboBoxItem
					{
						Key = 0L,
						Value = MySpaceTexts.EventControllerBlock_Condition_Higher
					};
					list.Add(item);
					MyTerminalControlComboBoxItem item2 = new MyTerminalControlComboBoxItem
					{
						Key = 1L,
						Value = MySpaceTexts.EventControllerBlock_Condition_Lower
					};
					list.Add(item2);
				},
				Visible = delegate(MyEventControllerBlock x)
				{
					IMyEventComponentWithGui myEventComponentWithGui;
					return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsConditionSelectionUsed;
				},
				Getter = (MyEventControllerBlock x) => (!x.m_conditionInvert) ? 0 : 1,
				Setter = delegate(MyEventControllerBlock x, long v)
				{
					x.m_conditionInvert.Value = (v == 1);
				}
			};
			control3.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(control3);
			// Each event component adds its own terminal controls before the generic component
			// controls and the threshold slider are added.
			foreach (MyComponentBase component in base.Components)
			{
				IMyEventControllerEntityComponent myEventControllerEntityComponent;
				if ((myEventControllerEntityComponent = (component as IMyEventControllerEntityComponent)) != null)
				{
					myEventControllerEntityComponent.CreateTerminalInterfaceControls<IMyEventControllerBlock>();
				}
			}
			CreateTerminalsComponentControls<MyEventControllerBlock>();
			// The slider works in percent while the synced value is a fraction: slider 37.5 stores
			// 0.375, and the writer shows it back as "37.5 %".
			MyTerminalControlSlider<MyEventControllerBlock> control4 = new MyTerminalControlSlider<MyEventControllerBlock>("Threshold", MySpaceTexts.EventControllerBlock_Threshold_Title, MySpaceTexts.EventControllerBlock_Threshold_Tooltip);
			control4.SetLimits(0f, 100f);
			control4.DefaultValue = 50f;
			control4.Writer = delegate(MyEventControllerBlock x, StringBuilder result)
			{
				result.Append(MyValueFormatter.GetFormatedFloat((float)x.m_threshold * 100f, 1)).Append(" %");
			};
			control4.Visible = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsThresholdUsed;
			};
			control4.Getter = ((MyEventControllerBlock x) => x.m_threshold.Value * 100f);
			control4.Setter = delegate(MyEventControllerBlock x, float y)
			{
				x.EventThresholdSlider(y);
			};
			control4.Enabled = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsThresholdUsed;
			};
			// Terminal actions step the slider by 0.05 and exist only when the selected component
			// uses a threshold.
			control4.EnableActions(0.05f, delegate(MyEventControllerBlock b)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (b.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsThresholdUsed;
			});
			control4.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(control4);
			MyTerminalControlTextbox<MyEventControllerBlock> myTerminalControlTextbox = new MyTerminalControlTextbox<MyEventControllerBlock>("SearchBox", MySpaceTexts.WorkshopBrowser_Search, MySpaceTexts.WorkshopBrowser_Search);
			// Filters the available list in place by case-insensitive substring; an empty search
			// shows every item, and the list scrolls back to the top.
			myTerminalControlTextbox.Setter = delegate(MyEventControllerBlock x, StringBuilder v)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				if ((myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null)
				{
					string search = v.ToString().ToLower();
					MyTerminalControlListbox<MyEventControllerBlock> avaibleBlocksListbox = GetAvaibleBlocksListbox();
					foreach (MyGuiControlListbox.Item item in avaibleBlocksListbox.Listbox.Items)
					{
						item.Visible = (v == null || v.Length == 0 || item.Text.ToString().ToLower().Contains(search));
					}
					avaibleBlocksListbox.Listbox.ScrollToolbarToTop();
				}
			};
			myTerminalControlTextbox.Getter = ((MyEventControllerBlock x) => x.SearchText);
			myTerminalControlTextbox.Visible = ((MyEventControllerBlock x) => x.m_selectedEvent is IMyEventComponentWithGui myEventComponentWithGui && myEventComponentWithGui.IsBlocksListUsed);
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(myTerminalControlTextbox);
			MyTerminalControlListbox<MyEventControllerBlock> myTerminalControlListbox = new MyTerminalControlListbox<MyEventControllerBlock>("AvailableBlocks", MySpaceTexts.EventControllerBlock_AvailableBlocks_Title, MySpaceTexts.EventControllerBlock_AvailableBlocks_Tooltip, multiSelect: true, 8);
			myTerminalControlListbox.Visible = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsBlocksListUsed;
			};
			// The list callback ignores the passed collections; GetAvailableBlocks adds items
			// straight into the shared available listbox.
			myTerminalControlListbox.ListContent = delegate(MyEventControllerBlock x, ICollection<MyGuiControlListbox.Item> list1, ICollection<MyGuiControlListbox.Item> list2, ICollection<MyGuiControlListbox.Item> focusedItem)
			{
				x.GetAvailableBlocks();
			};
			myTerminalControlListbox.ItemSelected = delegate(MyEventControllerBlock x, List<MyGuiControlListbox.Item> y)
			{
				x.SelectAvailableBlocks(y);
			};
			myTerminalControlListbox.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(myTerminalControlListbox);
			MyTerminalControlButton<MyEventControllerBlock> control5 = new MyTerminalControlButton<MyEventControllerBlock>("SelectBlocksButton", MySpaceTexts.EventControllerBlock_AddBlocks_Title, MySpaceTexts.EventControllerBlock_AddBlocks_Tooltip, delegate(MyEventControllerBlock x)
			{
				x.SelectButton();
			});
			control5.Visible = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsBlocksListUsed;
			};
			control5.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(control5);
			MyTerminalControlListbox<MyEventControllerBlock> myTerminalControlListbox2 = new MyTerminalControlListbox<MyEventControllerBlock>("SelectedBlocks", MySpaceTexts.EventControllerBlock_SelectedBlocks_Title, MySpaceTexts.EventControllerBlock_SelectedBlocks_Tooltip, multiSelect: true, 8);
			myTerminalControlListbox2.Visible = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsBlocksListUsed;
			};
			myTerminalControlListbox2.ListContent = delegate(MyEventControllerBlock x, ICollection<MyGuiControlListbox.Item> list1, ICollection<MyGuiControlListbox.Item> list2, ICollection<MyGuiControlListbox.Item> focusedItem)
			{
				x.GetSelectedBlocks(list1, list2);
			};
			myTerminalControlListbox2.ItemSelected = delegate(MyEventControllerBlock x, List<MyGuiControlListbox.Item> y)
			{
				x.SelectSelectedBlocks(y);
			};
			myTerminalControlListbox2.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(myTerminalControlListbox2);
			MyTerminalControlButton<MyEventControllerBlock> control6 = new MyTerminalControlButton<MyEventControllerBlock>("RemoveBlocksButton", MySpaceTexts.EventControllerBlock_RemoveBlocks_Title, MySpaceTexts.EventControllerBlock_RemoveBlocks_Tooltip, delegate(MyEventControllerBlock x)
			{
				x.RemoveButton();
			});
			control6.Visible = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsBlocksListUsed;
			};
			control6.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(control6);
			// The AND checkbox writes the synced mode flag and also gets toggle and on/off toolbar
			// actions.
			MyTerminalControlCheckbox<MyEventControllerBlock> myTerminalControlCheckbox = new MyTerminalControlCheckbox<MyEventControllerBlock>("ANDCheckbox", MySpaceTexts.EventControllerBlock_AgregateEvent_Title, MySpaceTexts.EventControllerBlock_AgregateEvent_Tooltip);
			myTerminalControlCheckbox.Getter = ((MyEventControllerBlock x) => x.m_isAndModeEnabled.Value);
			myTerminalControlCheckbox.Setter = delegate(MyEventControllerBlock x, bool v)
			{
				x.m_isAndModeEnabled.Value = v;
			};
			myTerminalControlCheckbox.Visible = delegate(MyEventControllerBlock x)
			{
				IMyEventComponentWithGui myEventComponentWithGui;
				return (myEventComponentWithGui = (x.m_selectedEvent as IMyEventComponentWithGui)) != null && myEventComponentWithGui.IsBlocksListUsed;
			};
			myTerminalControlCheckbox.EnableAction<MyEventControllerBlock>();
			myTerminalControlCheckbox.EnableOnOffActions<MyEventControllerBlock>();
			myTerminalControlCheckbox.SupportsMultipleBlocks = false;
			MyTerminalControlFactory.AddControl<MyEventControllerBlock>(myTerminalControlCheckbox);
		}

		// Changing the synced id triggers OnSelectedEventIdChanged on each machine; pending
		// highlights are dropped because they belonged to the previous event's lists.
		private void SelectEvent(long selectedEventId)
		{
			m_selectedEventId.Value = selectedEventId;
			m_selectedBlocksToAdd.Clear();
			m_selectedBlocksToRemove.Clear();
		}

		// Builds the event list from the block's event components, sorted by localized name
		// without regard to case.
		private void FillEventsSelector(ICollection<MyTerminalControlComboBoxItem> comboBoxContent)
		{
			List<MyTerminalControlComboBoxItem> list = new List<MyTerminalControlComboBoxItem>();
			foreach (MyComponentBase component in base.Components)
			{
				IMyEventControllerEntityComponent myEventControllerEntityComponent;
				if ((myEventControllerEntityComponent = (component as IMyEventControllerEntityComponent)) != null)
				{
					MyTerminalControlComboBoxItem item = new MyTerminalControlComboBoxItem
					{
						Key = myEventControllerEntityComponent.UniqueSelectionId,
						Value = myEventControllerEntityComponent.EventDisplayName
					};
					list.Add(item);
				}
			}
			list.SortNoAlloc((MyTerminalControlComboBoxItem x, MyTerminalControlComboBoxItem y) => string.Compare(MyTexts.GetString(x.Value), MyTexts.GetString(y.Value), StringComparison.InvariantCultureIgnoreCase));
			foreach (MyTerminalControlComboBoxItem item2 in list)
			{
				comboBoxContent.Add(item2);
			}
		}

		// Looks up the shared AvailableBlocks control by id; it returns null if no such control
		// has been registered.
		private MyTerminalControlListbox<MyEventControllerBlock> GetAvaibleBlocksListbox()
		{
			foreach (ITerminalControl control in MyTerminalControlFactory.GetControls(typeof(MyEventControllerBlock)))
			{
				if (control.Id == "AvailableBlocks")
				{
					return (MyTerminalControlListbox<MyEventControllerBlock>)control;
				}
			}
			return null;
		}

		// Lists terminal blocks on this grid and on logically connected grids that the selected
		// component accepts and that are not already selected, sorted by name and tinted per grid.
		private void GetAvailableBlocks()
		{
			IMyEventComponentWithGui myEventComponentWithGui = m_selectedEvent as IMyEventComponentWithGui;
			if (myEventComponentWithGui == null)
			{
				return;
			}
			List<MyTerminalBlock> list = new List<MyTerminalBlock>();
			foreach (MyCubeBlock fatBlock in base.CubeGrid.GetFatBlocks())
			{
				MyTerminalBlock myTerminalBlock;
				if ((myTerminalBlock = (fatBlock as MyTerminalBlock)) != null && myEventComponentWithGui.IsBlockValidForList(myTerminalBlock) && !m_selectedBlocks.ContainsKey(myTerminalBlock.EntityId))
				{
					list.Add(myTerminalBlock);
				}
			}
			foreach (MyCubeGrid connectedGrid in base.CubeGrid.GetConnectedGrids(GridLinkTypeEnum.Logical))
			{
				// The connected-grid set includes this grid, which was already scanned above, so
				// it is skipped to avoid listing its blocks twice.
				if (connectedGrid == base.CubeGrid)
				{
					continue;
				}
				foreach (MyCubeBlock fatBlock2 in connectedGrid.GetFatBlocks())
				{
					MyTerminalBlock myTerminalBlock2;
					if ((myTerminalBlock2 = (fatBlock2 as MyTerminalBlock)) != null && myEventComponentWithGui.IsBlockValidForList(myTerminalBlock2) && !m_selectedBlocks.ContainsKey(myTerminalBlock2.EntityId))
					{
						list.Add(myTerminalBlock2);
					}
				}
			}
			MyTerminalControlListbox<MyEventControllerBlock> avaibleBlocksListbox = GetAvaibleBlocksListbox();
			list.SortNoAlloc((MyTerminalBlock x, MyTerminalBlock y) => string.Compare(x.DisplayNameText, y.DisplayNameText, StringComparison.InvariantCultureIgnoreCase));
			foreach (MyTerminalBlock item in list)
			{
				// The entity id is stored as UserData; SelectButton reads it back as a long.
				MyGuiControlListbox.Item item2 = new MyGuiControlListbox.Item(item.CustomName, null, null, item.EntityId);
				Color? gridColor = m_colorHelper.GetGridColor(item.CubeGrid);
				if (gridColor.HasValue)
				{
					item2.ColorMask = gridColor.Value.ToVector4();
				}
				avaibleBlocksListbox.Listbox.Add(item2);
			}
		}

		private void SelectAvailableBlocks(List<MyGuiControlListbox.Item> selection)
		{
			m_selectedBlocksToAdd.Clear();
			for (int i = 0; i < selection.Count; i++)
			{
				m_selectedBlocksToAdd.Add(selection[i]);
			}
		}

		// Sends only ids not already selected, and sends nothing when every highlighted block is
		// already in the list.
		private void SelectButton()
		{
			List<long> list = new List<long>();
			foreach (MyGuiControlListbox.Item item in m_selectedBlocksToAdd)
			{
				long num = (long)item.UserData;
				if (!m_selectedBlocks.ContainsKey(num))
				{
					list.Add(num);
				}
			}
			if (list.Count > 0)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventControllerBlock x) => x.AddBlocks, list);
			}
		}

		// Validated on the server for access and big-owner rights, then broadcast, so every
		// machine adds the same blocks to its own dictionary and component.
		[ServerAttribute(ValidationType.Access | ValidationType.BigOwner)]
		[ReliableAttribute]
		[BroadcastAttribute]
		private void AddBlocks(List<long> toSync)
		{
			List<IMyTerminalBlock> list = new List<IMyTerminalBlock>(toSync.Count);
			foreach (long item in toSync)
			{
				if (m_selectedBlocks.ContainsKey(item))
				{
					continue;
				}
				IMyTerminalBlock myTerminalBlock = MyEntities.GetEntityById(item) as IMyTerminalBlock;
				// Only existing terminal blocks in the controller's logical group are accepted;
				// unknown ids are silently skipped.
				if (myTerminalBlock != null && ValidateBlock(myTerminalBlock))
				{
					myTerminalBlock.OnClosing += OnBlockClosing;
					m_selectedBlocks.Add(item, myTerminalBlock);
					list.Add(myTerminalBlock);
				}
			}
			IMyEventComponentWithGui myEventComponentWithGui;
			if ((myEventComponentWithGui = (m_selectedEvent as IMyEventComponentWithGui)) != null)
			{
				myEventComponentWithGui.AddBlocks(list);
			}
			RaisePropertiesChanged();
		}

		// Keeps the dictionary free of closed entities and detaches the handler so the closed
		// block holds no reference back to this controller.
		private void OnBlockClosing(VRage.ModAPI.IMyEntity entity)
		{
			m_selectedBlocks.Remove(entity.EntityId);
			entity.OnClosing -= OnBlockClosing;
			RaisePropertiesChanged();
		}

		// Accepts a block only when it is non-null and its grid shares a logical group with the
		// controller's grid.
		private bool ValidateBlock(IMyTerminalBlock block)
		{
			if (block == null)
			{
				return false;
			}
			if (!base.CubeGrid.IsInSameLogicalGroupAs(block.CubeGrid))
			{
				return false;
			}
			return true;
		}

		// Fills the selected list: resolved blocks sorted by name, then one placeholder entry per
		// id still pending, whose tooltip shows that id.
		private void GetSelectedBlocks(ICollection<MyGuiControlListbox.Item> blockList, ICollection<MyGuiControlListbox.Item> emptyList)
		{
			// Running resolution first lets ids that became resolvable since the last poll appear
			// as real blocks instead of placeholders.
			ProcessSelectedBlocks();
			List<IMyTerminalBlock> list = new List<IMyTerminalBlock>();
			foreach (IMyTerminalBlock value in m_selectedBlocks.Values)
			{
				list.Add(value);
			}
			list.SortNoAlloc((IMyTerminalBlock x, IMyTerminalBlock y) => string.Compare(x.DisplayNameText, y.DisplayNameText, StringComparison.InvariantCultureIgnoreCase));
			foreach (IMyTerminalBlock item in list)
			{
				MyGuiControlListbox.Item item2 = new MyGuiControlListbox.Item(new StringBuilder(item.CustomName), null, null, item.EntityId);
				Color? gridColor = m_colorHelper.GetGridColor(((MyTerminalBlock)item).CubeGrid);
				if (gridColor.HasValue)
				{
					item2.ColorMask = gridColor.Value.ToVector4();
				}
				blockList.Add(item2);
			}
			if (m_selectedBlockIds != null)
			{
				foreach (long selectedBlockId in m_selectedBlockIds)
				{
					MyGuiControlListbox.Item item3 = new MyGuiControlListbox.Item(MyTexts.Get(MySpaceTexts.EventControllerBlock_UnknownBlock), null, null, selectedBlockId);
					string text = "\n" + string.Format(MyTexts.GetString(MySpaceTexts.EventControllerBlock_UnknownBlockTooltip), selectedBlockId);
					item3.ToolTip = new MyToolTips(text);
					blockList.Add(item3);
				}
			}
		}

		private void SelectSelectedBlocks(List<MyGuiControlListbox.Item> selection)
		{
			m_selectedBlocksToRemove.Clear();
			for (int i = 0; i < selection.Count; i++)
			{
				m_selectedBlocksToRemove.Add(selection[i]);
			}
		}

		// Sends every highlighted id, including placeholder entries for pending ids, so unresolved
		// references can be removed too.
		private void RemoveButton()
		{
			List<long> list = new List<long>();
			foreach (MyGuiControlListbox.Item item in m_selectedBlocksToRemove)
			{
				long num = (long)item.UserData;
				list.Add(num);
			}
			if (list.Count > 0)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventControllerBlock x) => x.RemoveBlocks, list);
			}
		}

		// Server-validated and broadcast like AddBlocks; an id is dropped from both the resolved
		// and pending collections even when its entity no longer exists, but only existing blocks
		// are passed to the component.
		[ServerAttribute(ValidationType.Access | ValidationType.BigOwner)]
		[ReliableAttribute]
		[BroadcastAttribute]
		private void RemoveBlocks(List<long> toSync)
		{
			List<MyTerminalBlock> list = new List<MyTerminalBlock>(toSync.Count);
			foreach (long item in toSync)
			{
				m_selectedBlocks.Remove(item);
				if (m_selectedBlockIds != null && m_selectedBlockIds.Remove(item))
				{
					SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
				}
				MyTerminalBlock myTerminalBlock = MyEntities.GetEntityById(item) as MyTerminalBlock;
				if (myTerminalBlock != null)
				{
					myTerminalBlock.OnClosing -= OnBlockClosing;
					list.Add(myTerminalBlock);
				}
			}
			IMyEventComponentWithGui myEventComponentWithGui;
			if ((myEventComponentWithGui = (m_selectedEvent as IMyEventComponentWithGui)) != null)
			{
				myEventComponentWithGui.RemoveBlocks(list);
			}
			RaisePropertiesChanged();
		}

		private void EventThresholdSlider(float value)
		{
			float value2 = value / 100f;
			m_threshold.Value = value2;
		}

		// Local toolbar edits are sent to the server, and while the config screen allows it they
		// are copied into the other opened toolbars at the same slot index.
		private void Toolbar_ItemChanged(MyToolbar self, MyToolbar.IndexArgs index, bool isGamepad)
		{
			if (m_syncing)
			{
				return;
			}
			ToolbarItem fromItem = ToolbarItem.FromItem(self.GetItemAtIndex(index.ItemIndex));
			MyMultiplayer.RaiseEvent(this, (MyEventControllerBlock x) => x.SendToolbarItemChanged, fromItem, index.ItemIndex);
			if (m_shouldSetOtherToolbars)
			{
				m_shouldSetOtherToolbars = false;
				// Each copy raises that toolbar's own ItemChanged, so each mirrored controller
				// sends its own network update.
				foreach (MyToolbar openedToolbar in m_openedToolbars)
				{
					if (openedToolbar != self)
					{
						openedToolbar.SetItemAtIndex(index.ItemIndex, self.GetItemAtIndex(index.ItemIndex));
					}
				}
				m_shouldSetOtherToolbars = true;
			}
		}

		// Clears the given slots on every machine, with the syncing flag set so the clears are not
		// echoed back out.
		[ServerAttribute(ValidationType.Access | ValidationType.BigOwner)]
		[ReliableAttribute]
		[BroadcastAttribute]
		private void SendToolbarItemsRemovedd(List<int> indexes)
		{
			m_syncing = true;
			foreach (int index in indexes)
			{
				Toolbar.SetItemAtIndex(index, null);
			}
			m_syncing = false;
		}

		// An item whose EntityID is zero arrives as an empty slot and clears it; the server then
		// rechecks relations, since the new item may point outside the group.
		[ServerAttribute(ValidationType.Access | ValidationType.BigOwner)]
		[ReliableAttribute]
		[BroadcastAttribute]
		private void SendToolbarItemChanged(ToolbarItem sentItem, int index)
		{
			m_syncing = true;
			Sandbox.Game.Screens.Helpers.MyToolbarItem item = null;
			if (sentItem.EntityID != 0L)
			{
				item = ToolbarItem.ToItem(sentItem);
			}
			Toolbar.SetItemAtIndex(index, item);
			m_syncing = false;
			if (Sync.IsServer)
			{
				CheckActionsAndTriggerRelation();
			}
		}

		// Server-only and skipped for preview grids; while the grid is transferring, attaching,
		// waiting on a connector or the session is not ready, it only schedules a retry through
		// the tenth-frame watch.
		private void CheckActionsAndTriggerRelation()
		{
			if (base.CubeGrid.IsPreview || !Sync.IsServer)
			{
				return;
			}
			if (base.CubeGrid.IsBlockTrasferInProgress || base.CubeGrid.HasMechanicalBlocksWaitingOnAttachUpdate || base.CubeGrid.GridSystems.ConveyorSystem.IsWaitingForConnectorConnection || !MySession.Static.Ready)
			{
				m_gridBeingReconfigured = true;
				StartTransitionWatch();
			}
			else
			{
				ResolveRelations();
			}
		}

		// Collects toolbar slots and selected blocks whose grids left the controller's logical
		// group and removes them through server events; any involved grid still mid-transfer
		// aborts the pass and schedules a retry.
		private void ResolveRelations()
		{
			List<long> list = new List<long>();
			List<int> list2 = new List<int>();
			int num = 0;
			foreach (MyToolbarItem item in Toolbar.Items)
			{
				MyToolbarItemTerminalBlock myToolbarItemTerminalBlock;
				if ((myToolbarItemTerminalBlock = (item as MyToolbarItemTerminalBlock)) != null && myToolbarItemTerminalBlock.Block != null)
				{
					if (myToolbarItemTerminalBlock.Block.CubeGrid.IsBlockTrasferInProgress || myToolbarItemTerminalBlock.Block.CubeGrid.HasMechanicalBlocksWaitingOnAttachUpdate)
					{
						StartTransitionWatch();
						m_gridBeingReconfigured = true;
						return;
					}
					if (!myToolbarItemTerminalBlock.Block.CubeGrid.IsInSameLogicalGroupAs(base.CubeGrid))
					{
						// The block id of a pruned toolbar item goes into the same list as pruned
						// selections, so RemoveBlocks also drops it from the selection if it is
						// present.
						list.Add(myToolbarItemTerminalBlock.BlockEntityId);
						list2.Add(num);
					}
				}
				// The index advances for every slot, empty ones included, so the recorded indexes
				// match toolbar positions.
				num++;
			}
			foreach (KeyValuePair<long, IMyTerminalBlock> selectedBlock in m_selectedBlocks)
			{
				MyCubeGrid myCubeGrid;
				if ((myCubeGrid = (selectedBlock.Value.CubeGrid as MyCubeGrid)) != null && (myCubeGrid.IsBlockTrasferInProgress || myCubeGrid.HasMechanicalBlocksWaitingOnAttachUpdate || myCubeGrid.GridSystems.ConveyorSystem.IsWaitingForConnectorConnection))
				{
					StartTransitionWatch();
					m_gridBeingReconfigured = true;
					return;
				}
				if (!selectedBlock.Value.CubeGrid.IsInSameLogicalGroupAs(base.CubeGrid))
				{
					list.Add(selectedBlock.Key);
				}
			}
			if (list2.Count > 0)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventControllerBlock x) => x.SendToolbarItemsRemovedd, list2);
			}
			if (list.Count > 0)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventControllerBlock x) => x.RemoveBlocks, list);
			}
		}

		// Server-only; it does nothing while the block is not working or functional, while saved
		// ids are pending, or during a nested call, and it needs at least two toolbar items.
		public void TriggerAction(int startIndex)
		{
			if (!Sync.IsServer || !base.IsWorking || !base.IsFunctional || m_selectedBlockIds != null || m_isTriggeringAction)
			{
				return;
			}
			if (Toolbar.ItemCount < 2)
			{
				return;
			}
			m_isTriggeringAction = true;
			bool flag = false;
			// Steps by two, so startIndex 0 visits slots 0, 2, 4 and so on, and startIndex 1
			// visits slots 1, 3, 5 and so on.
			for (int i = startIndex; i < Toolbar.ItemCount; i += 2)
			{
				MyToolbarItem itemAtIndex = Toolbar.GetItemAtIndex(i);
				if (itemAtIndex != null)
				{
					MyToolbarItemTerminalBlock myToolbarItemTerminalBlock;
					if ((myToolbarItemTerminalBlock = (itemAtIndex as MyToolbarItemTerminalBlock)) != null)
					{
						MyCubeBlock myCubeBlock = MyEntities.GetEntityById(myToolbarItemTerminalBlock.BlockEntityId, true) as MyCubeBlock;
						MyCubeBlock myCubeBlock2;
						// Terminal-block items run only when the target exists and is in the
						// controller's logical group.
						if (myCubeBlock != null && (myCubeBlock2 = myCubeBlock).CubeGrid.IsInSameLogicalGroupAs(base.CubeGrid))
						{
							long num = myCubeBlock2.OwnerId;
							MyRelationsBetweenPlayerAndBlock myRelationsBetweenPlayerAndBlock = MyRelationsBetweenPlayerAndBlock.NoOwnership;
							// Unowned blocks and blocks shared with all count as owned; a block
							// without an ownership module takes the grid's first big owner, and a
							// resulting owner id of zero also counts as owned.
							if (myCubeBlock2.IDModule != null && (myCubeBlock2.OwnerId == 0L || myCubeBlock2.IDModule.ShareMode == MyOwnershipShareModeEnum.All))
							{
								myRelationsBetweenPlayerAndBlock = MyRelationsBetweenPlayerAndBlock.Owner;
							}
							else
							{
								if (myCubeBlock2.IDModule == null && myCubeBlock2.CubeGrid.BigOwners.Count > 0)
								{
									num = myCubeBlock2.CubeGrid.BigOwners[0];
								}
								myRelationsBetweenPlayerAndBlock = ((num != 0L) ? GetUserRelationToOwner(num) : MyRelationsBetweenPlayerAndBlock.Owner);
							}
							// Only owner or faction-share relations activate the slot; other
							// relations skip it silently.
							if (myRelationsBetweenPlayerAndBlock == MyRelationsBetweenPlayerAndBlock.Owner || myRelationsBetweenPlayerAndBlock == MyRelationsBetweenPlayerAndBlock.FactionShare)
							{
								Toolbar.UpdateItem(i);
								Toolbar.ActivateItemAtIndex(i);
								flag = true;
								this.ActionTriggered?.Invoke(i);
							}
						}
					}
					else
					{
						// Items that do not target a terminal block are activated without any
						// ownership check.
						Toolbar.UpdateItem(i);
						Toolbar.ActivateItemAtIndex(i);
						flag = true;
						this.ActionTriggered?.Invoke(i);
					}
				}
			}
			// The emissive change is broadcast only when at least one slot fired and the block is
			// still enabled and working.
			if (flag && Enabled && base.IsWorking)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventControllerBlock x) => x.SetEmissiveState, startIndex);
			}
			m_isTriggeringAction = false;
		}

		[ReliableAttribute]
		[ServerInvokedAttribute]
		[BroadcastAttribute]
		private void SetEmissiveState(int index)
		{
			// Applies the state picked by index to the first render object, when render data
			// exists.
			if (base.Render != null && base.Render.RenderObjectIDs != null)
			{
				SetEmissiveState(m_emissiveStates[index], base.Render.RenderObjectIDs[0]);
			}
		}

		// Detaches the grid handlers attached in Init; removing a handler that was never attached,
		// as on clients, has no effect.
		protected override void Closing()
		{
			base.Closing();
			base.CubeGrid.OnGridSplit -= OnGridSplit;
			base.CubeGrid.OnBlockRemoved -= CubeGrid_OnBlockRemoved;
			base.CubeGrid.OnConnectionChanged -= CubeGrid_OnConnectionChanged;
		}

		// While saved ids are pending, detailed info shows the waiting message; after they are
		// resolved it is cleared once and then left alone.
		protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
		{
			if (m_selectedBlockIds?.Count > 0)
			{
				detailedInfo.Clear().Append(MyTexts.Get(MySpaceTexts.EventControllerBlock_WaitingForRefBlocks));
				m_showingStateError = true;
			}
			else if (m_showingStateError)
			{
				m_showingStateError = false;
				detailedInfo.Clear();
			}
		}

		// Text backing the terminal search box, returned by its getter.
		public StringBuilder SearchText = new StringBuilder();
	}
}
