/*
 * Drives target selection for an AI-controlled grid. On the server it runs a timed enemy search
 * every 10th frame, paced by m_lastScan and a synced interval, and hands the search itself to a
 * search-enemy component and lock updates to a target-locking component. The block counts as
 * working only while the grid's AI block system reports it as the activated TARGET-type component,
 * and that flag arrives through OnActiveAiComponentChanged. When a search changes the target and
 * this block is the active one, it fires one of two slots of its own toolbar, once per state
 * change. Attached attack pattern components are kept in step with a synced selected id, while
 * settings persist through the object builder and clients receive the countdown by a broadcast
 * event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Havok;
using ParallelTasks;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.EntityComponents.Renders;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage;
using VRage.Audio;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.Extensions;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders;
using VRage.Game.Utils;
using VRage.Groups;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.Network;
using VRage.Profiler;
using VRage.Serialization;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using MySandboxGame = Sandbox.MySandboxGame;

namespace SpaceEngineers.Game.Entities.Blocks
{
	[MyCubeBlockType(typeof(MyObjectBuilder_OffensiveCombatBlock))]
	[MyTerminalInterface(new[] { typeof(IMyOffensiveCombatBlock), typeof(Sandbox.ModAPI.Ingame.IMyOffensiveCombatBlock) })]
	public sealed class MyOffensiveCombatBlock : MyFunctionalBlock, IMyOffensiveCombatBlock, IMyTargetLockingCapableEntity
	{
		// True only when a resource sink exists and its current electricity input meets its
		// required input, so a block with no sink reports unpowered.
		public bool IsPowered => ResourceSink != null && ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId) >= ResourceSink.RequiredInput;

		public new MyOffensiveCombatBlockDefinition BlockDefinition
		{
			get => (MyOffensiveCombatBlockDefinition) base.BlockDefinition;
		}

		// On the server this is derived from the interval minus whole seconds since the last scan:
		// with an interval of 10 and a scan 3500 ms ago, 10 - (int)3.5 = 7. It goes negative while
		// searches are blocked. Clients return the last broadcast value, which is -1 until the
		// first broadcast arrives.
		public int SecondsRemaining
		{
			get
			{
				var result = 0;
				if (Sync.IsServer)
				{
					result = m_updateTargetInterval.Value - (int) ((MySandboxGame.TotalGamePlayTimeInMilliseconds - m_lastScan) / 1000f);
				}
				else
				{
					result = m_secondsRemaining;
				}

				return result;
			}
		}

		// Milliseconds since the last scan, or -1 while m_lastScan still holds its initial 0.
		public int LastScan => m_lastScan == 0 ? -1 : (MySandboxGame.TotalGamePlayTimeInMilliseconds - m_lastScan);

		public IMySearchEnemyComponent SearchEnemyComponent => m_searchEnemyComponent;

		Sandbox.ModAPI.Ingame.IMySearchEnemyComponent Sandbox.ModAPI.Ingame.IMyOffensiveCombatBlock.SearchEnemyComponent => m_searchEnemyComponent;

		// Raised from the search component's TargetChanged with the old target, the new target and
		// whether the change came from a search.
		public event Action<IMyOffensiveCombatBlock, VRage.Game.ModAPI.Ingame.IMyEntity, VRage.Game.ModAPI.Ingame.IMyEntity, bool> OnTargetChanged;

		// Raised by SelectAttackPattern with the id it was given.
		public event Action<IMyOffensiveCombatBlock, long> OnSelectedAttackPatternChanged;

		// Settings synced in both directions, so terminal edits on any peer reach the server and
		// the other peers.
		readonly Sync<OffensiveCombatTargetPriority, SyncDirection.BothWays> m_targetPriority;
		readonly Sync<int, SyncDirection.BothWays> m_updateTargetInterval;
		readonly Sync<long, SyncDirection.BothWays> m_selectedAttackPattern;
		readonly Sync<bool, SyncDirection.BothWays> m_canTargetCharacters;
		// Guards the one-time setup in UpdateOnceBeforeFrame so it runs on the first call only.
		private bool m_firstFrameInit = true;
		// Objects currently blocking searches; while any are present DoSearch does nothing unless
		// m_forceSearch is set. Being a set, a repeated lock by the same object counts once, and a
		// single unlock clears it.
		private HashSet<object> m_preventSearchBy = new HashSet<object>();
		// Client-side copy of the countdown, written only by the broadcast event.
		private int m_secondsRemaining = -1;
		// Slot 0 is activated when a search finds a target and slot 1 when a search loses it; Init
		// replaces this instance with one loaded from the saved builder.
		private MyToolbar m_waypointActionsToolbar = new MyToolbar(MyToolbarType.Offensive, 2, 10);
		const int MIN_UPDATE_TARGET_INTERVAL = 5;
		const int MAX_UPDATE_TARGET_INTERVAL = 60;
		// Mirrors whether the grid's AI system has this block as its activated TARGET component,
		// and feeds CheckIsWorking.
		bool m_isActive;
		int m_lastScan;
		MySearchEnemyComponent m_searchEnemyComponent;
		MyTargetLockingBlockComponent m_targetLocking;
		// Lets DoSearch bypass search locks. It is set by DoForceSearchEnemy or when the target is
		// cleared by something other than a search, and it is recomputed only on the next target
		// change.
		bool m_forceSearch;
		// Last countdown value broadcast, so the event goes out only when the whole-second value
		// changes.
		int m_previousSecondsRemaining;
		readonly Sync<MyCharacter.MyTargetData, SyncDirection.FromServer> m_targetData;
		public Sync<MyCharacter.MyTargetData, SyncDirection.FromServer> TargetLockData => m_targetData;
		// The found/lost state the toolbar last fired for; null means it has never fired. It is
		// saved so a reload does not repeat the same action.
		bool? m_prevToolbarState;

		public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
		{
			// The grid's AI system reports activation changes through this event, which is the
			// only way m_isActive is updated.
			cubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnActiveAiComponentChanged;
			NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
			if (Sync.IsServer)
				NeedsUpdate |= MyEntityUpdateEnum.EACH_10TH_FRAME;

			base.Init(objectBuilder, cubeGrid);
			MyObjectBuilder_OffensiveCombatBlock ob = (MyObjectBuilder_OffensiveCombatBlock) objectBuilder;

			// A local default is set first, then the range check is attached so the assignments
			// below are validated against 5..60.
			m_updateTargetInterval.SetLocalValue(BlockDefinition.UpdateTargetIntervalDefault);
			m_updateTargetInterval.ValidateRange(MIN_UPDATE_TARGET_INTERVAL, MAX_UPDATE_TARGET_INTERVAL);

			m_targetPriority.Value = ob.TargetPriority;

			// A saved interval of 0 means the definition default; other values are clamped, so a
			// saved 90 becomes 60 and a saved 2 becomes 5.
			var updateInterval = ob.UpdateTargetInterval == 0 ? BlockDefinition.UpdateTargetIntervalDefault : ob.UpdateTargetInterval;
			m_updateTargetInterval.Value = MathHelper.Clamp(updateInterval, MIN_UPDATE_TARGET_INTERVAL, MAX_UPDATE_TARGET_INTERVAL);

			m_selectedAttackPattern.Value = ob.SelectedAttackPattern;
			// Subscribing after the initial assignment, then calling the handler directly below,
			// applies the saved selection to the pattern components exactly once.
			m_selectedAttackPattern.ValueChanged += SelectedAttackPatternOnValueChanged;

			// Both components are expected to exist; the subscriptions below dereference the
			// search component directly.
			m_searchEnemyComponent = Components.Get<MySearchEnemyComponent>();
			m_targetLocking = Components.Get<MyTargetLockingBlockComponent>();
			m_searchEnemyComponent.ForceSearchRequired += DoForceSearchEnemy;
			m_searchEnemyComponent.TargetChanged += SearchEnemyComponentOnTargetChanged;

			IsWorkingChanged += OnIsWorkingChanged;
			TargetLockData.ValueChanged += TargetLockDataOnValueChanged;
			SelectedAttackPatternOnValueChanged(null);

			m_canTargetCharacters.Value = ob.CanTargetCharacters;

			m_waypointActionsToolbar = new MyToolbar(MyToolbarType.Offensive, 2, 10);
			m_waypointActionsToolbar.Init(ob.Toolbar, this, false);

			// Restoring the last fired state means a target found again after load does not fire
			// slot 0 a second time.
			m_prevToolbarState = ob.PrevToolbarState;
		}

		// Each synced lock change is reported to the grid's locking system, and the terminal info
		// is refreshed.
		private void TargetLockDataOnValueChanged(SyncBase obj)
		{
			CubeGrid?.GridSystems?.GridLockingSystem?.OnLockChanged(this);
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		// Notifies the locking system one last time and detaches the handlers attached in Init.
		// The null checks cover a grid or component that is already gone.
		protected override void Closing()
		{
			base.Closing();
			CubeGrid?.GridSystems?.GridLockingSystem?.OnLockChanged(this);
			if (CubeGrid?.GridSystems?.AiBlockSystem != null)
			{
				CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged -= OnActiveAiComponentChanged;
			}
			if (m_searchEnemyComponent != null)
			{
				m_searchEnemyComponent.ForceSearchRequired -= DoForceSearchEnemy;
				m_searchEnemyComponent.TargetChanged -= SearchEnemyComponentOnTargetChanged;
			}
		}

		// Starting to work resets the scan time, so the next timed search comes a full interval
		// later rather than at once.
		private void OnIsWorkingChanged(MyCubeBlock obj)
		{
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();

			if (IsWorking)
			{
				m_lastScan = MySandboxGame.TotalGamePlayTimeInMilliseconds;
			}
		}

		private void SearchEnemyComponentOnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
		{
			// A target cleared outside a search, for example by a lock, forces the next search
			// through any search locks.
			m_forceSearch = neww == null && !fromSearch;
			OnTargetChanged.InvokeIfNotNull(this, old, neww, fromSearch);
			// Trigger actions only if this is the "main" block of the grid
			if (fromSearch && IsActive())
			{
				TriggerToolbar(neww != null);
			}
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		private void SelectedAttackPatternOnValueChanged(SyncBase obj)
		{
			SelectAttackPattern(m_selectedAttackPattern.Value);
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		// Adds the AI activation flag to the base working conditions, so a powered and enabled
		// block still stops working when it is not the active TARGET block.
		protected override bool CheckIsWorking()
		{
			return base.CheckIsWorking() && m_isActive;
		}

		// For TARGET-type changes, only those about this block update m_isActive and recompute
		// working state. Movement-type changes just refresh the displayed info, since the
		// no-movement warning depends on them.
		private void OnActiveAiComponentChanged(IMyAiBlockComponent activeComponent)
		{
			if (activeComponent.AiBlockType == MyAiBlockType.TARGET)
			{
				if (activeComponent.Entity == this && activeComponent.IsActivated != m_isActive)
				{
					m_isActive = activeComponent.IsActivated;
					UpdateIsWorking();
				}
			}
			else if (activeComponent.AiBlockType == MyAiBlockType.MOVEMENT)
			{
				RecalculateErrorState();
			}
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		public void DoForceSearchEnemy()
		{
			m_forceSearch = true;
			DoSearch();
		}

		// The HUD error line is empty while the grid has an active movement AI block; otherwise it
		// is a newline followed by the no-movement text with color info stripped.
		protected override void Components_ComponentAdded(Type t, IMyEntityComponentBase c)
		{
			base.Components_ComponentAdded(t, c);
			if (c is MyAiBlockComponent aiBlock)
			{
				aiBlock.HudErrorStringGetter = () =>
					CubeGrid.GridSystems.AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.MOVEMENT)
						? ""
						: $"{Environment.NewLine}{MyTexts.Get(MySpaceTexts.AI_NoMovementBlock).RemoveColorInfoFromString()}";
			}
		}

		// Skips preview grids and grids without physics. On the first real frame it refreshes the
		// info, lets every offensive combat component run its own once-per-frame setup, and then
		// runs an initial search.
		public override void  UpdateOnceBeforeFrame()
		{
			base.UpdateOnceBeforeFrame();

			if (CubeGrid == null || CubeGrid.IsPreview || CubeGrid.Physics == null)
				return;

			m_searchEnemyComponent?.UpdateOnceBeforeFrame();
			if (m_firstFrameInit)
			{
				m_firstFrameInit = false;
				RecalculateErrorState();
				foreach (MyComponentBase component in Components)
				{
					if (component is MyOffensiveCombatAbstractComponent offCompComponent)
					{
						offCompComponent.UpdateOnceBeforeFrame();
					}
				}
				DoSearch();
			}
		}

		// Components are told about the move before the AI-change handler is moved from the old
		// grid to the new one. oldGrid is dereferenced, so it must not be null.
		public override void OnCubeGridChanged(MyCubeGrid oldGrid)
		{
			foreach (MyComponentBase component in this.Components)
			{
				if (component is MyOffensiveCombatAbstractComponent offCompComponent)
				{
					offCompComponent.OnCubeGridChanged(oldGrid);
				}
			}

			oldGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged -= OnActiveAiComponentChanged;
			CubeGrid.GridSystems.AiBlockSystem.IsActiveComponentChanged += OnActiveAiComponentChanged;
			base.OnCubeGridChanged(oldGrid);
		}

		public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
		{
			MyObjectBuilder_OffensiveCombatBlock ob = (MyObjectBuilder_OffensiveCombatBlock) base.GetObjectBuilderCubeBlock(copy);
			ob.TargetPriority = m_targetPriority.Value;
			ob.UpdateTargetInterval = m_updateTargetInterval.Value;
			ob.SelectedAttackPattern = m_selectedAttackPattern.Value;
			ob.CanTargetCharacters = m_canTargetCharacters.Value;
			ob.Toolbar = m_waypointActionsToolbar.GetObjectBuilder();
			ob.PrevToolbarState = m_prevToolbarState;

			return ob;
		}

		// Scheduled only on the server. When the countdown reaches 0, DoSearch resets m_lastScan:
		// with an interval of 10, it reads 0 after 10 s, then 10 again. If the search is blocked
		// the countdown keeps falling and a search is retried every 10th frame.
		public override void UpdateAfterSimulation10()
		{
			base.UpdateAfterSimulation10();

			m_targetLocking.Update();

			if (SecondsRemaining <= 0)
			{
				DoSearch();
			}
			// Clients get the countdown only through this broadcast, sent when the value changes
			// and this block is the grid's active TARGET block.
			if (m_previousSecondsRemaining != SecondsRemaining && IsActive())
			{
				m_previousSecondsRemaining = SecondsRemaining;
				this.RaiseEvent(x => x.SetDetailedInfoDirtyIfCurrentlyOpenInTerminalBroadcast, SecondsRemaining);
			}
		}

		// Runs on clients and stores the server's countdown for SecondsRemaining to return.
		[Event, Reliable, ServerInvoked, BroadcastTerminalInfo]
		public void SetDetailedInfoDirtyIfCurrentlyOpenInTerminalBroadcast(int secondsRemaining)
		{
			m_secondsRemaining = secondsRemaining;
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		// True only when the grid's active TARGET component is activated and belongs to this
		// block's entity id.
		public bool IsActive()
		{
			var ai = CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.TARGET) as MyAiBlockComponent;
			return ai != null && ai.IsActivated && ai.Entity.EntityId == EntityId;
		}

		// Callers must unlock with the same object they locked with, because removal matches that
		// object in the set.
		public void SetSearchLocked(bool locked, object by)
		{
			if (locked)
			{
				m_preventSearchBy.Add(by);
				return;
			}

			m_preventSearchBy.Remove(by);
		}

		// A blocked search returns before m_lastScan is updated, so the countdown is not reset.
		// Otherwise the owner, the grid id, the previous top entity, the priority and the
		// character flag are passed to the search component.
		public void DoSearch()
		{
			if (!m_forceSearch && m_preventSearchBy.Count > 0)
				return;

			m_lastScan = MySandboxGame.TotalGamePlayTimeInMilliseconds;

			m_searchEnemyComponent.DoSearch(OwnerId, CubeGrid.EntityId, 0, m_searchEnemyComponent.PrevTopEntityId, m_targetPriority.Value, m_canTargetCharacters.Value);
		}

		// Every pattern is cleared first and then those whose id matches are set, so no component
		// stays selected from an earlier choice. If no id matches, none is selected.
		public void SelectAttackPattern(long selectedMissionId)
		{
			m_selectedAttackPattern.Value = selectedMissionId;

			// we have to do it twice to avoid having two selected attack patterns
			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPatternComponent)
					attackPatternComponent.IsSelected = false;
			}

			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPatternComponent)
					attackPatternComponent.IsSelected = m_selectedAttackPattern == attackPatternComponent.AttackPatternId;
			}

			OnSelectedAttackPatternChanged.InvokeIfNotNull(this, selectedMissionId);
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		// Adds one combo-box entry per attack pattern component, keyed by its id and listed in
		// component order.
		void FillMissionsSelector(ICollection<MyTerminalControlComboBoxItem> comboBoxContent)
		{
			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPatternComponent)
					comboBoxContent.Add(new MyTerminalControlComboBoxItem { Key = attackPatternComponent.AttackPatternId, Value = attackPatternComponent.AttackPatternName });
			}
		}

		// Returns the first selected pattern found in component order, or false with null when
		// none is selected.
		public bool TryGetSelectedAttackPattern(out IMyAttackPatternComponent mission)
		{
			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPatternComponent && attackPatternComponent.IsSelected)
				{
					mission = attackPatternComponent;
					return true;
				}
			}

			mission = null;
			return false;
		}

		// Controls are registered once per block type. Component controls are turned off in the
		// base so they can be added explicitly after this block's own controls. If either required
		// component is missing, only the setup button is added.
		protected override void CreateTerminalControls()
		{
			if (MyTerminalControlFactory.AreControlsCreated<MyOffensiveCombatBlock>())
				return;

			m_createControlsForComponents = false;
			base.CreateTerminalControls();

			if (Components.TryGet<MySearchEnemyComponent>(out var searchEnemyComponent) &&
				Components.TryGet<MyAiBlockComponent>(out var aiBlockComponent))
			{
				aiBlockComponent.CreateTerminalControls<MyOffensiveCombatBlock>();
				searchEnemyComponent.CreateTerminalControls_CombatBlockTargetLock<MyOffensiveCombatBlock>();

				var canTargetCharacters = new MyTerminalControlCheckbox<MyOffensiveCombatBlock>("CanTargetCharacters", MySpaceTexts.OffensiveDefensiveCombatBlock_CanTargetCharacters, MyStringId.NullOrEmpty);
				canTargetCharacters.Getter = x => x.m_canTargetCharacters.Value;
				canTargetCharacters.Setter = (x, y) => x.m_canTargetCharacters.Value = y;
				canTargetCharacters.EnableAction();
				MyTerminalControlFactory.AddControl(canTargetCharacters);

					var targetPriority = new MyTerminalControlCombobox<MyOffensiveCombatBlock>("TargetPriority", MySpaceTexts.BlockPropertyTitle_TargetPriority, MySpaceTexts.Blank);
				targetPriority.ComboBoxContent = ((arr) =>{
					arr.Add(new MyTerminalControlComboBoxItem { Key = (int) OffensiveCombatTargetPriority.Closest, Value = MySpaceTexts.TargetPriority_Closest });
					arr.Add(new MyTerminalControlComboBoxItem { Key = (int) OffensiveCombatTargetPriority.Largest, Value = MySpaceTexts.TargetPriority_Largest });
					arr.Add(new MyTerminalControlComboBoxItem { Key = (int) OffensiveCombatTargetPriority.Smallest, Value = MySpaceTexts.TargetPriority_Smallest }); });
				targetPriority.Getter = x => (long)x.m_targetPriority.Value;
				// The combo box works with long keys, so the value is narrowed through int before
				// the enum cast.
				targetPriority.Setter = (x, v) => x.m_targetPriority.Value = (OffensiveCombatTargetPriority)(int)v;
				targetPriority.SetSerializerRange((int)MyEnum<OffensiveCombatTargetPriority>.Range.Min, (int)MyEnum<OffensiveCombatTargetPriority>.Range.Max);
				MyTerminalControlFactory.AddControl(targetPriority);

				var timeInterval = new MyTerminalControlSlider<MyOffensiveCombatBlock>("UpdateInterval", MySpaceTexts.OffensiveCombatBlock_UpdateTargetInterval, MySpaceTexts.OffensiveCombatBlock_UpdateTargetInterval_Tooltip);
				// The slider limits match the clamp applied in Init and the range check on the
				// synced value.
				timeInterval.SetLimits(MIN_UPDATE_TARGET_INTERVAL, MAX_UPDATE_TARGET_INTERVAL);
				timeInterval.DefaultValue = BlockDefinition.UpdateTargetIntervalDefault;
				timeInterval.Getter = x => x.m_updateTargetInterval.Value;
				timeInterval.Setter = (x, v) => x.m_updateTargetInterval.Value = (int) v;
				timeInterval.Writer = (x, sb) => sb.Append(string.Format("{0:F0} ", x.m_updateTargetInterval.Value)).Append(MyTexts.GetString(MySpaceTexts.Plural_Seconds));
				MyTerminalControlFactory.AddControl(timeInterval);

				var str = MyTexts.GetString(MySpaceTexts.BlockPropertyTitle_SetTargetPriorityFormat);
				// Each action reuses the combo box setter, so it goes through the same synced
				// assignment as the UI does.
				MyTerminalControlFactory.AddAction(new MyTerminalAction<MyOffensiveCombatBlock>("SetTargetPriority_Closest", new StringBuilder(string.Format(str, MyTexts.GetString(Translate(OffensiveCombatTargetPriority.Closest)))), MyTerminalActionIcons.TOGGLE) { Action = block => targetPriority.Setter(block, (int) OffensiveCombatTargetPriority.Closest), Writer = (block, sb) => sb.Append(Translate(block.m_targetPriority.Value)) });
				MyTerminalControlFactory.AddAction(new MyTerminalAction<MyOffensiveCombatBlock>("SetTargetPriority_Largest", new StringBuilder(string.Format(str, MyTexts.GetString(Translate(OffensiveCombatTargetPriority.Largest)))), MyTerminalActionIcons.TOGGLE) { Action = block => targetPriority.Setter(block, (int) OffensiveCombatTargetPriority.Largest), Writer = (block, sb) => sb.Append(Translate(block.m_targetPriority.Value)) });
				MyTerminalControlFactory.AddAction(new MyTerminalAction<MyOffensiveCombatBlock>("SetTargetPriority_Smallest", new StringBuilder(string.Format(str, MyTexts.GetString(Translate(OffensiveCombatTargetPriority.Smallest)))), MyTerminalActionIcons.TOGGLE) { Action = block => targetPriority.Setter(block, (int) OffensiveCombatTargetPriority.Smallest), Writer = (block, sb) => sb.Append(Translate(block.m_targetPriority.Value)) });

				searchEnemyComponent.CreateTerminalControls_CombatBlockTargetGroup<MyOffensiveCombatBlock>();

				// The pattern list is built from the block's own components, so multi-block
				// editing is turned off.
				var selectedMission = new MyTerminalControlCombobox<MyOffensiveCombatBlock>("AttackPattern", MySpaceTexts.BlockPropertyTitle_AttackPattern, MySpaceTexts.Blank)
				                      {
					                      ComboBoxContentWithBlock = (x, list) => x.FillMissionsSelector(list),
					                      Getter = x => x.m_selectedAttackPattern,
					                      Setter = (x, v) => x.SelectAttackPattern(v),
					                      Tooltip = MySpaceTexts.CombatBlock_OffensivePatternsTooltip,
					                      SupportsMultipleBlocks = false,
				                      };
				MyTerminalControlFactory.AddControl(selectedMission);

				MyTerminalControlFactory.AddControl(new MyTerminalControlSeparator<MyOffensiveCombatBlock>());

				foreach (MyComponentBase component in Components)
				{
					if (component is IMyAttackPatternComponent attackPatternComponent)
						attackPatternComponent.CreateTerminalInterfaceControls<IMyOffensiveCombatBlock>();
				}

				CreateTerminalsComponentControls(new List<IMyTerminalControlsProviderComponent>() {
					aiBlockComponent,
					searchEnemyComponent
				});
			}

			// Added whether or not the component controls were created.
			var setupActions = new MyTerminalControlButton<MyOffensiveCombatBlock>("SetupAction", MySpaceTexts.OffensiveBlock_SetupActions, MySpaceTexts.OffensiveBlock_SetupActions_Tooltip, b => b.SetupAction());
			MyTerminalControlFactory.AddControl(setupActions);
		}

		// Opens the toolbar config screen on this block's toolbar only when no such screen is
		// already open, with auto-update paused. On close, auto-update is restored and the edited
		// toolbar is sent to the server.
		private void SetupAction()
		{
			if (MyGuiScreenToolbarConfigBase.Static == null)
			{
				MyToolbarComponent.CurrentToolbar = m_waypointActionsToolbar;
				var toolbarConfigScreen = MyGuiSandbox.CreateScreen(MyPerGameSettings.GUI.ToolbarConfigScreen, 0, this, null);
				MyToolbarComponent.AutoUpdate = false;
				toolbarConfigScreen.Closed += (source, isUnloading) =>
				{
					MyToolbarComponent.AutoUpdate = true;
					var toolbar = MyToolbarComponent.CurrentToolbar.GetObjectBuilder();
					this.RaiseEvent(x => x.ChangeActions, toolbar);
				};

				MyGuiSandbox.AddScreen(toolbarConfigScreen);
			}
		}

		// The server checks access and ownership and then broadcasts, so every peer rebuilds the
		// same toolbar from the builder.
		[Event, Reliable, Server(ValidationType.Access | ValidationType.Ownership), Broadcast]
		void ChangeActions(MyObjectBuilder_Toolbar toolbar)
		{
			m_waypointActionsToolbar = new MyToolbar(MyToolbarType.Offensive, 2, 10);
			m_waypointActionsToolbar.Init(toolbar, this, false);
		}
		// Writes status only when the selected pattern is an offensive combat component and an AI
		// component exists. One status line is chosen, in order: block off, AI off, searching with
		// countdown, or attacking. Lock details and a missing-movement warning follow, and each
		// line ends with a newline.
		protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
		{
			base.UpdateDetailedInfo(detailedInfo);

			bool enemyFound = false;
			if (TryGetSelectedAttackPattern(out IMyAttackPatternComponent attackPatternComponent))
			{
				var offComp = attackPatternComponent as MyOffensiveCombatAbstractComponent;
				if (offComp != null && Components.TryGet<MyAiBlockComponent>(out var aiBlockComponent))
				{
					attackPatternComponent.AppendCustomInfo(detailedInfo);
					if(detailedInfo.Length > 0 && !detailedInfo.ToString().EndsWith("\n"))
					{
						detailedInfo.Append("\n");
					}
					if (!base.CheckIsWorking() || !IsPowered)
					{
						detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_BlockOff));
						detailedInfo.Append("\n");
					}
					else if (!aiBlockComponent.IsActivated)
					{
						detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_AiOff));
						detailedInfo.Append("\n");
					}
					else if (!offComp.HasEnemy && IsWorking)
					{
						detailedInfo.AppendStringBuilder(new StringBuilder(string.Format(MyTexts.GetString(MySpaceTexts.CombatBlock_StatusMessage_Searching), SecondsRemaining.ToString() + "s")));
						detailedInfo.Append("\n");
					}
					else if (offComp.HasEnemy && offComp.Enemy != null)
					{
						var enemyName = "";
						// Only block targets have a name here; any other enemy leaves the name
						// empty.
						if (offComp.Enemy is MyCubeBlock block)
							enemyName = block.CubeGrid.DisplayName;
						detailedInfo.AppendStringBuilder(new StringBuilder(string.Format(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_StatusMessage_Attacking), enemyName)));
						detailedInfo.Append("\n");
						enemyFound = true;
					}
					if (base.CheckIsWorking() && IsPowered)
					{
						if (m_targetLocking != null && m_targetLocking.TargetEntity != null)
						{
							var remainingTime = m_targetLocking.LockingTimeRemainingMilliseconds;
							if (remainingTime != 0)
							{
								var formatString = MyTexts.GetString(MySpaceTexts.OffensiveDefensiveCombatBlock_TargetLocking_TimeLeft);
								// Remaining time is rounded to whole seconds but never shown as 0:
								// 2600 ms gives 3, and 300 ms rounds to 0 and is raised to 1.
								var timeLeft = (int) Math.Max(1, Math.Round(remainingTime / 1000.0f));
								detailedInfo.Append(string.Format(formatString, m_targetLocking.TargetEntity.DisplayName, timeLeft));
								detailedInfo.Append("\n");
							}
							else
							{
								var formatString = MyTexts.GetString(MySpaceTexts.OffensiveDefensiveCombatBlock_TargetLocked);
								detailedInfo.Append(string.Format(formatString, m_targetLocking.TargetEntity.DisplayName));
								detailedInfo.Append("\n");
								// Prevents a second attacking line when the attack pattern already
								// reported an enemy.
								if(!enemyFound)
								{
									detailedInfo.AppendStringBuilder(new StringBuilder(string.Format(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_StatusMessage_Attacking), m_targetLocking.TargetEntity.DisplayName)));
									detailedInfo.Append("\n");
								}
							}
						}
						else if (m_searchEnemyComponent.FoundEnemy is MyCharacter character)
						{
							detailedInfo.AppendStringBuilder(new StringBuilder(string.Format(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_StatusMessage_Attacking), character.DisplayName)));
							detailedInfo.Append("\n");
						}
					}
					if (!CubeGrid.GridSystems.AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.MOVEMENT))
					{
						detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.AI_NoMovementBlock));
						detailedInfo.Append("\n");
					}
				}
			}

		}

		// Only refreshes the terminal info; the no-movement state is evaluated when the info is
		// rebuilt.
		void RecalculateErrorState()
		{
			SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}

		// Maps a priority to its display text; any value outside the three known cases gives the
		// blank text.
		static MyStringId Translate(OffensiveCombatTargetPriority mode)
		{
			switch (mode)
			{
				case OffensiveCombatTargetPriority.Closest:
					return MySpaceTexts.TargetPriority_Closest;
				case OffensiveCombatTargetPriority.Largest:
					return MySpaceTexts.TargetPriority_Largest;
				case OffensiveCombatTargetPriority.Smallest:
					return MySpaceTexts.TargetPriority_Smallest;
			}

			return MySpaceTexts.Blank;
		}

		// Edge-triggered: an action fires only when the state differs from the last one fired, and
		// the first call always fires. For example, found fires slot 0, another found does
		// nothing, and lost fires slot 1.
		void TriggerToolbar(bool isActive)
		{
			if (!m_prevToolbarState.HasValue || m_prevToolbarState.Value != isActive)
			{
				m_prevToolbarState = isActive;

				if (isActive)
				{
					m_waypointActionsToolbar.ActivateAllItemsAtSlot(0);
				}
				else
				{
					m_waypointActionsToolbar.ActivateAllItemsAtSlot(1);
				}
			}
		}

		public long SelectedAttackPattern
		{
			get => m_selectedAttackPattern;
			set => m_selectedAttackPattern.Value = value;
		}

		// Assignments go through the range check attached in Init.
		public int UpdateTargetInterval
		{
			get => m_updateTargetInterval.Value;
			set => m_updateTargetInterval.Value = value;
		}

		public OffensiveCombatTargetPriority TargetPriority
		{
			get => m_targetPriority.Value;
			set => m_targetPriority.Value = value;
		}

		// Wraps the modding-API lookup for the in-game interface.
		public bool TryGetSelectedAttackPattern(out Sandbox.ModAPI.Ingame.IMyAttackPatternComponent attackPatternComponent)
		{
			if (TryGetSelectedAttackPattern(out IMyAttackPatternComponent missionApi))
			{
				attackPatternComponent = missionApi;
				return true;
			}

			attackPatternComponent = null;
			return false;
		}

		// Appends to the given collection without clearing it and returns the same instance, so it
		// can be chained.
		public T GetAttackPatternIds<T>(T idsList) where T : ICollection<long>
		{
			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPatternComponent)
					idsList.Add(attackPatternComponent.AttackPatternId);
			}

			return idsList;
		}

		// Despite its name, this matches by id and ignores whether the pattern is selected; it
		// returns the first match in component order.
		public bool TryGetSelectedAttackPattern(long patternId, out IMyAttackPatternComponent attackPatternComponent)
		{
			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPattern && attackPattern.AttackPatternId == patternId)
				{
					attackPatternComponent = attackPattern;
					return true;
				}
			}

			attackPatternComponent = null;
			return false;
		}

		// Same id lookup, typed for the in-game interface.
		public bool TryGetSelectedAttackPattern(long patternId, out Sandbox.ModAPI.Ingame.IMyAttackPatternComponent attackPatternComponent)
		{
			foreach (MyComponentBase component in Components)
			{
				if (component is IMyAttackPatternComponent attackPattern && attackPattern.AttackPatternId == patternId)
				{
					attackPatternComponent = attackPattern;
					return true;
				}
			}

			attackPatternComponent = null;
			return false;
		}
	}
}
