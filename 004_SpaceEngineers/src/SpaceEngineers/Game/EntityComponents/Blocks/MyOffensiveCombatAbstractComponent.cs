/*
 * Base for attack-pattern components on a combat block: it tracks whether the grid's AI block
 * system has a working movement block and whether this pattern is selected and able to work, and
 * hands the enemy found by the search-enemy component to the subclass's DoLogic.
 * OnAddedToContainer fetches the search component and hooks AI system events, and
 * UpdateOnceBeforeFrame then hooks the block's working state and binds the active movement
 * component. CanWork holds only on the server while the pattern is selected and the block works,
 * and its changes subscribe or drop target-change handling. Target movement is followed through
 * the target grid's position events, throttled to m_updateInterval frames with a delayed recheck.
 */
using System;
using System.Text;
using Sandbox;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.MyXmlSerializers;
using Sandbox.ModAPI;
using SpaceEngineers.Game.Entities.Blocks;
using VRage.Game;
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Network;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	public abstract class MyOffensiveCombatAbstractComponent : MyEventProxyEntityComponent, IMyAttackPatternComponent, IMyTerminalControlsProviderComponent
	{
		public long AttackPatternId 
		{
			get; 
			protected set; 
		}

		public abstract MyStringId AttackPatternName { get; }
		public abstract MyStringId AttackPatternTooltip { get; }
		/// <summary>
		/// Frame of the last position-driven logic run; 0 means none yet, which lets the first
		/// position change skip the throttle.
		/// </summary>
		long m_lastUpdate = 0;
		/// <summary>
		/// Frames between position-driven runs, and also the delay before the recheck.
		/// </summary>
		protected int m_updateInterval = 100;
		IMyAiBlockComponent m_movementBlockComponent;
		protected Action<bool> OnHasWorkingAiMovementComponentChanged;
		/// <summary>
		/// Set when a position change falls inside the throttle window, so DelayedAntiStuckCheck
		/// knows a run was skipped.
		/// </summary>
		bool m_positionChanged = false;
		bool m_hasWorkingMovementBlock = false;
		bool m_canWork = false;
		bool m_isSelected = false;
		protected MySearchEnemyComponent m_searchEnemyComponent;

		protected IMyAiBlockComponent MovementBlockComponent
		{
			get { return m_movementBlockComponent; }
			set
			{
				// Moves the working and functional handlers from the old block to the new one,
				// then evaluates at once because those events fire only on later changes; null
				// forces HasWorkingMovementBlock to false.
				if (m_movementBlockComponent != value)
				{
					MyFunctionalBlock movementBlock = m_movementBlockComponent?.Entity as MyFunctionalBlock;
					if (movementBlock != null)
					{
						movementBlock.IsWorkingChanged -= OnMovementBlockWorkingChanged;
						movementBlock.SlimBlock.ComponentStack.IsFunctionalChanged -= OnIsFunctionalChanged;
					}
					m_movementBlockComponent = value;

					if (value != null)
					{
						MyFunctionalBlock newMovementBlock = m_movementBlockComponent?.Entity as MyFunctionalBlock;
						if (newMovementBlock != null)
						{
							newMovementBlock.IsWorkingChanged += OnMovementBlockWorkingChanged;
							newMovementBlock.SlimBlock.ComponentStack.IsFunctionalChanged += OnIsFunctionalChanged;
						}
						OnMovementBlockWorkingChanged(m_movementBlockComponent?.Entity as MyTerminalBlock);
					}
					else
						HasWorkingMovementBlock = false;
				}
			}
		}

		private void OnIsFunctionalChanged()
		{
			MyFunctionalBlock movementBlock = m_movementBlockComponent?.Entity as MyFunctionalBlock;
			// Both working and functional are required; a missing component or non-functional
			// block gives false.
			HasWorkingMovementBlock = movementBlock != null && movementBlock.IsWorking && movementBlock.IsFunctional;
		}

		void OnMovementBlockWorkingChanged(MyCubeBlock obj)
		{
			OnIsFunctionalChanged();
		}

		protected bool HasWorkingMovementBlock
		{
			get { return m_hasWorkingMovementBlock; }
			set
			{
				// Fires the delegate only on a real transition, so OnAiMovementComponentChanged
				// runs once per change.
				if (m_hasWorkingMovementBlock != value)
				{
					m_hasWorkingMovementBlock = value;
					OnHasWorkingAiMovementComponentChanged.InvokeIfNotNull(value);
				}
			}
		}

		public MyOffensiveCombatAbstractComponent()
		{
			OnHasWorkingAiMovementComponentChanged += OnAiMovementComponentChanged;
		}

		/// <summary>
		/// Losing movement clears look-at and waypoints while leaving combat state as it is;
		/// gaining it runs logic right away if CanWork.
		/// </summary>
		void OnAiMovementComponentChanged(bool value)
		{
			if (value == false)
			{
				ClearAiBlockSettings(null, isFlightMovementClear: true);
				return;
			}

			if (CanWork)
				DoLogic();
		}

		public bool HasEnemy
		{
			get
			{
				// With the base UpdateCanWork, CanWork is never true off the server, so clients
				// skip that check and rely on selection and working state.
				if (Entity != null && (Entity as MyCubeBlock).IsWorking && (Sync.IsServer ? CanWork : true) && IsSelected)
					return m_searchEnemyComponent.FoundEnemy != null;
				return false;
			}
		}

		public MyEntity Enemy
		{
			get
			{
				if ((Entity as MyCubeBlock).IsWorking && CanWork && IsSelected && m_searchEnemyComponent.FoundEnemy != null)
					return m_searchEnemyComponent.FoundEnemy;
				return null;
			}
		}

		public bool CanWork
		{
			get { return m_canWork; }
			protected set
			{
				if (value != m_canWork)
				{
					m_canWork = value;
					OnCanWorkChanged(value);
				}
			}
		}

		public bool IsSelected
		{
			get { return m_isSelected; }
			set
			{
				if (value != m_isSelected)
				{
					// OnSelectedChanged runs before UpdateCanWork, so deselection clears AI
					// settings while CanWork still holds its old value.
					m_isSelected = value;
					OnSelectedChanged();
					UpdateCanWork();
				}
			}
		}
		
		/// <summary>
		/// Uses m_searchEnemyComponent through OnCanWorkChanged, so it expects OnAddedToContainer
		/// to have run; the direct call is needed because the CanWork setter fires only on change.
		/// </summary>
		public virtual void UpdateOnceBeforeFrame()
		{
			(Entity as MyCubeBlock).IsWorkingChanged += OnIsWorkingChanged;
			Entity.OnMarkForClose += EntityOnOnMarkForClose;
			MovementBlockComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement);
			OnCanWorkChanged(CanWork);
		}

		private void EntityOnOnMarkForClose(IMyEntity obj)
		{
			(Entity as MyCubeBlock).IsWorkingChanged -= OnIsWorkingChanged;
			AiBlockSystem.BeforeComponentDisabled -= AiBlockSystemOnBeforeComponentDisabled;
			AiBlockSystem.IsActiveComponentChanged -= AiBlockSystemOnIsActiveComponentChanged;
			m_searchEnemyComponent.TargetChanged -= SearchEnemyComponentOnTargetChanged;
			// Dropping CanWork here triggers OnCanWorkChanged, clearing AI settings if it was
			// true.
			CanWork = false;
			UnsubscribeFromEvents(m_searchEnemyComponent.FoundEnemy);
			MovementBlockComponent = null;
		}

		protected abstract void DoLogic(MyEntity entity);

		/// <summary>
		/// Two separate cases: when this block becomes active while selected, combat state and the
		/// current target are replayed; any movement-type change rebinds MovementBlockComponent.
		/// </summary>
		protected virtual void AiBlockSystemOnIsActiveComponentChanged(IMyAiBlockComponent obj)
		{
			if (Entity == null)
				return;
			if (IsSelected && IsActive() && obj.Entity == Entity)
			{
				if (HasEnemy)
					AiBlockSystem?.SetCombatState(true);
				if (Entity is MyOffensiveCombatBlock && m_searchEnemyComponent.FoundEnemy != null)
					SearchEnemyComponentOnTargetChanged(null, m_searchEnemyComponent.FoundEnemy, false);
			}
			if (obj.AiBlockType == MyAiBlockType.Movement)
			{
				if (obj.IsActivated)
					MovementBlockComponent = obj;
				else
					MovementBlockComponent = null;
			}
		}

		private void AiBlockSystemOnBeforeComponentDisabled(IMyAiBlockComponent obj)
		{
			// This block being disabled ends combat if selected; a movement block being disabled
			// clears settings and waypoints but leaves combat state alone.
			if (obj.Entity == Entity)
			{
				if (IsSelected)
					ClearAiBlockSettings(false, forceClear: true);
			}
			else if (obj.AiBlockType == MyAiBlockType.Movement)
				ClearAiBlockSettings(null, forceClear: true, isFlightMovementClear: true);
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();
			m_searchEnemyComponent = Entity.Components.Get<MySearchEnemyComponent>();
			AiBlockSystem.BeforeComponentDisabled += AiBlockSystemOnBeforeComponentDisabled;
			AiBlockSystem.IsActiveComponentChanged += AiBlockSystemOnIsActiveComponentChanged;
		}

		public abstract void CreateTerminalControls<T>() where T : MyTerminalBlock;

		public int TerminalControlCreationPriority { get { return 15; } }

		public override void OnBeforeRemovedFromContainer()
		{
			base.OnBeforeRemovedFromContainer();
			(Entity as MyCubeBlock).IsWorkingChanged -= OnIsWorkingChanged;
			AiBlockSystem.BeforeComponentDisabled -= AiBlockSystemOnBeforeComponentDisabled;
			AiBlockSystem.IsActiveComponentChanged -= AiBlockSystemOnIsActiveComponentChanged;
			m_searchEnemyComponent.TargetChanged -= SearchEnemyComponentOnTargetChanged;
			CanWork = false;
			UnsubscribeFromEvents(m_searchEnemyComponent.FoundEnemy);
			MovementBlockComponent = null;
		}

		protected virtual void OnSelectedChanged()
		{
			if (!IsSelected && AiBlockSystem != null && IsActive())
				ClearAiBlockSettings(false, forceClear: true);
		}

		/// <summary>
		/// A null newCombatState leaves combat state unchanged. Nothing happens unless this block
		/// is the active default component or forceClear is set; settings reset only when combat is
		/// active or forced, so an inactive block with forceClear false is left untouched.
		/// </summary>
		protected void ClearAiBlockSettings(bool? newCombatState, bool forceClear = false, bool isFlightMovementClear = false)
		{
			if (AiBlockSystem == null)
				return;

			if (IsActive() || forceClear)
			{
				if (AiBlockSystem.CombatStateActive || forceClear)
				{
					ClearAiBlockSettingsInternal(isFlightMovementClear);
				}

				if (newCombatState != null)
				{
					AiBlockSystem.SetCombatState(newCombatState.Value);
				}
			}
		}

		protected virtual void ClearAiBlockSettingsInternal(bool isFlightMovementClear)
		{
			AiBlockSystem.SetLookAtFacingDirection(0);
			AiBlockSystem.SetForceRotateToLookAt(false);
			AiBlockSystem.SetLookAtPosition(null);
			AiBlockSystem.SetPreciseRotation(false);

			// Waypoints are cleared only when a movement component with an entity is active.
			IMyAiBlockComponent movementAiComponent = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement);
			if (movementAiComponent != null && movementAiComponent.Entity != null)
				AiBlockSystem.SetMovementWaypoints(null);
		}

		protected virtual void OnCanWorkChanged(bool canWork)
		{
			if (canWork)
			{
				// Removing before adding keeps exactly one subscription if this runs twice with
				// true.
				m_searchEnemyComponent.TargetChanged -= SearchEnemyComponentOnTargetChanged;
				m_searchEnemyComponent.TargetChanged += SearchEnemyComponentOnTargetChanged;
				// Replays the current enemy, since TargetChanged fires only on later changes.
				if (m_searchEnemyComponent.FoundEnemy != null)
					SearchEnemyComponentOnTargetChanged(null, m_searchEnemyComponent.FoundEnemy, false);
			}
			else
			{
				ClearAiBlockSettings(false, isFlightMovementClear: true);
				m_searchEnemyComponent.TargetChanged -= SearchEnemyComponentOnTargetChanged;
			}
		}

		protected virtual void UpdateCanWork()
		{
			CanWork = Sync.IsServer && IsSelected && (Entity as MyCubeBlock).IsWorking;
		}

		void OnIsWorkingChanged(MyCubeBlock obj)
		{
			UpdateCanWork();
		}

		/// <summary>
		/// Runs subclass logic only in scene, while selected, active and with a movement component;
		/// the enemy passed may be null.
		/// </summary>
		protected void DoLogic()
		{
			if (Entity == null || !Entity.InScene)
				return;

			// prevent logic work if blocks cannot work at this time
			if (IsSelected && IsActive())
			{
				var movementAiComponent = AiBlockSystem?.GetActiveAiComponent(MyAiBlockType.Movement);
				if (movementAiComponent != null && m_searchEnemyComponent != null)
				{
					DoLogic(m_searchEnemyComponent.FoundEnemy);
				}
			}
		}

        protected bool IsActive()
        {
            // A null AI system makes the left side null, which matches only a null Entity.
            return AiBlockSystem?.GetActiveAiComponent(MyAiBlockType.Default)?.Entity == Entity;
        }

		/// <summary>
		/// Moves the position subscription from the old target to the new one, and clears settings
		/// when the target is lost while active.
		/// </summary>
		protected virtual void SearchEnemyComponentOnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
		{
			UnsubscribeFromEvents(old);
			SubscribeToEvents(neww);
			if ((neww == null) && IsActive())
			{
				ClearAiBlockSettings(false);
			}
			if (neww != null && IsSelected && CanWork)
			{
				AiBlockSystem.SetCombatState(true);
				if (AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Movement) != null)
				{
					DoLogic(neww);
				}
			}
		}

		private void SubscribeToEvents(MyEntity ent)
		{
			MyCubeBlock block = ent as MyCubeBlock;
			// A block target is tracked through its grid's position; any other entity through its
			// own.
			MyEntity grid = block != null ? block.CubeGrid : ent;
			if (grid != null)
			{
				grid.PositionComp.OnPositionChanged += PositionCompOnOnPositionChanged;
			}
		}

		private void UnsubscribeFromEvents(MyEntity ent)
		{
			MyCubeBlock block = ent as MyCubeBlock;
			MyEntity grid = block != null ? block.CubeGrid : ent;
			if (grid != null)
			{
				grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;
			}
		}

		protected virtual void PositionCompOnOnPositionChanged(VRage.Game.Components.MyPositionComponentBase obj)
		{
			// With interval 100 and last run at frame 500, a change at 550 (difference 50) only
			// sets the flag; a change at 600 or later runs logic.
			if (MySession.Static.GameplayFrameCounter - m_lastUpdate < m_updateInterval && m_lastUpdate != 0)
			{
				m_positionChanged = true;
				return;
			}
			if (!CanWork)
				return;
			m_lastUpdate = MySession.Static.GameplayFrameCounter;
			DoLogic();
			m_positionChanged = false;
			// The recheck at frame now plus interval handles a change that the throttle swallowed
			// in the meantime.
			MySandboxGame.Static.Invoke(DelayedAntiStuckCheck, "MyOffensiveCombatComponent", MySession.Static.GameplayFrameCounter + m_updateInterval);
		}

		void DelayedAntiStuckCheck()
		{
			if (m_positionChanged && Entity != null)
			{
				m_lastUpdate = MySession.Static.GameplayFrameCounter;
				DoLogic();
			}
		}

		protected void ForceDoLogic()
		{
			// Setting last run to minus the interval makes the difference at least the interval
			// for any frame from 0, e.g. 30 - (-100) = 130, so the next position change runs.
			m_lastUpdate = -m_updateInterval;
		}

		protected void DoLogicSooner(int skipFrames)
		{
			// With last run 500 and skipFrames 20, last becomes 480 and the next run is allowed
			// from frame 580.
			m_lastUpdate -= skipFrames;
		}

		public virtual void OnCubeGridChanged(MyCubeGrid oldGrid)
		{
			// Handlers move from the old grid's AI system to the current grid's one, so events
			// keep arriving after the block changes grid.
			MyAiBlockSystem aiSystem = oldGrid.GridSystems?.AiBlockSystem;
			if (aiSystem != null)
			{
				aiSystem.BeforeComponentDisabled -= AiBlockSystemOnBeforeComponentDisabled;
				aiSystem.IsActiveComponentChanged -= AiBlockSystemOnIsActiveComponentChanged;
			}
			AiBlockSystem.BeforeComponentDisabled += AiBlockSystemOnBeforeComponentDisabled;
			AiBlockSystem.IsActiveComponentChanged += AiBlockSystemOnIsActiveComponentChanged;
		}

		protected MyAiBlockSystem AiBlockSystem
		{
			// Null when the entity is not a cube block or its grid has no systems; callers check
			// for that.
			get { return Grid?.GridSystems?.AiBlockSystem; }
		}

		protected MyCubeGrid Grid
		{
			get { return (Entity as MyCubeBlock)?.CubeGrid; }
		}

		public override bool IsSerialized()
		{
			return true;
		}

		public virtual void AppendCustomInfo(StringBuilder stringBuilder)
		{
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{}
	}
}
