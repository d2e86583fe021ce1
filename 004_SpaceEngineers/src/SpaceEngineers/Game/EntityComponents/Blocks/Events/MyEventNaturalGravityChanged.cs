/*
 * Fires event-controller conditions when the natural gravity at the controller's own grid crosses
 * a user-set trigger value. It observes the grid rather than a block list. It subscribes to the
 * grid's OnNaturalGravityChanged while selected and moves that subscription when the block changes
 * grid. The trigger is a two-way synced float, seeded from saved data or the definition in
 * OnAddedToContainer and edited through a terminal slider. On the server, a trigger change
 * re-evaluates the condition via NotifyValuesChanged. Each gravity change hands the previous and
 * current readings plus the trigger to the generic helper. Server-side detailed-info updates go
 * out the same way as in the merge event.
 */
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Interfaces.Terminal;
using Sandbox;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using VRage.Network;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentType(typeof(MyEventNaturalGravityChanged))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	[MyComponentBuilder(typeof(MyObjectBuilder_EventNaturalGravityChanged), true)]
	public class MyEventNaturalGravityChanged : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyTerminalControlsProviderComponent
	{
		/// <summary>
		/// The trigger value in g. Its range is validated to 0..float.MaxValue, but the slider only
		/// offers 0 to 10.
		/// </summary>
		private readonly Sync<float, SyncDirection.BothWays> m_gravityTrigger;

		/// <summary>
		/// Both readings start at 0, so the first change event compares the new reading against 0.
		/// </summary>
		private float m_previousGravity;
		private float m_gravity;

		private MyEventControllerGenericEvent<IMyCubeGrid> m_eventGeneric;
		
		private MyEventNaturalGravityChangedDefinition m_componentDefinition;
		/// <summary>
		/// Holds saved data between Deserialize and OnAddedToContainer, where the synced trigger is
		/// set. It is cleared after use so it is applied once.
		/// </summary>
		private MyObjectBuilder_EventNaturalGravityChanged m_deserializeBuilder;
		private bool m_isSelected;

		public override string ComponentTypeDebugString => "MyEventNaturalGravityChanged";

		public bool IsThresholdUsed => false;

		public bool IsBlocksListUsed => false;

		/// <inheritdoc />
		public bool IsConditionSelectionUsed => true;

		/// <inheritdoc />
		public string YesNoToolbarYesDescription { get; }

		/// <inheritdoc />
		public string YesNoToolbarNoDescription { get; }

		public long UniqueSelectionId { get; private set; }

		public bool IsSelected
		{
			get
			{
				return m_isSelected;
			}
			set
			{
				// Subscribing only when the value actually flips keeps repeated sets from
				// attaching the handler twice. With no grid yet, SetContainer attaches it later.
				if (m_isSelected != value)
				{
					m_isSelected = value;
					IMyCubeGrid grid = GetGrid();
					if (grid != null)
					{
						if (m_isSelected)
							grid.OnNaturalGravityChanged += OnNaturalGravityChanged;
						else
							grid.OnNaturalGravityChanged -= OnNaturalGravityChanged;
					}
				}
			}
		}

		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventNaturalGravityChanged;

		public int TerminalControlCreationPriority => 1;

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);

			m_componentDefinition = definition as MyEventNaturalGravityChangedDefinition;
			if (m_componentDefinition != null)
			{
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
			}

			// IsObservingBlocks is false because the only source is the controller's own grid.
			m_eventGeneric = new MyEventControllerGenericEvent<IMyCubeGrid>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName,
				ValueSymbol = MyCommonTexts.GravityUnitSymbol,
				FormatValue = FormatValue,
				IsObservingBlocks = false
			};

			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
		{
			if (Entity is IMyTerminalBlock)
			{
				if (triggered)
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				else
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
			}
		}

		[Reliable, ServerInvoked, BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		[Reliable, ServerInvoked, Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		private void UpdateDetailedInfo(int slot, long entityId, float value)
		{
			if (Sync.IsDedicated == false && Entity is IMyTerminalBlock terminalBlock && Entity is IMyEventControllerBlock block)
			{
				terminalBlock.ClearDetailedInfo();
				// Unlike the merge event, this passes the synced trigger and the lower-or-equal
				// condition so the helper can describe the comparison.
				m_eventGeneric.UpdateDetailedInfo(terminalBlock.GetDetailedInfo(), m_gravityTrigger, slot, entityId, value, block.IsLowerOrEqualCondition);
				terminalBlock.SetDetailedInfoDirty();
			}
		}

		private string FormatValue(float value)
		{
			// Displays values with two decimals.
			return MyValueFormatter.GetFormatedFloat(value, 2);
		}

		private IMyCubeGrid GetGrid()
		{
			// Returns null when there is no container or the entity is not a cube block.
			if (Container?.Entity is IMyCubeBlock cubeBlock)
			{
				return cubeBlock.CubeGrid;
			}

			return null;
		}

		/// <inheritdoc />
		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();

			m_gravityTrigger.ValidateRange(0f, float.MaxValue);

			if (Entity is IMyCubeBlock cubeBlock)
			{
				cubeBlock.CubeGridChanged += OnCubeGridChanged;
			}

			// A saved trigger wins over the definition default. The fallback requires Init to have
			// received a MyEventNaturalGravityChangedDefinition, or m_componentDefinition is null.
			if (m_deserializeBuilder != null)
			{
				m_gravityTrigger.SetLocalValue(m_deserializeBuilder.Gravity);
				m_deserializeBuilder = null;
			}
			else
			{
				m_gravityTrigger.SetLocalValue(m_componentDefinition.Gravity);
			}

			// Only the server reacts to trigger edits by re-evaluating. Clients just receive the
			// synced value.
			if (Sync.IsServer)
			{
				m_gravityTrigger.ValueChanged += OnGravityTriggerChanged;
			}
		}

		private void OnGravityTriggerChanged(SyncBase obj)
		{
			NotifyValuesChanged();
		}

		/// <summary>
		/// The old grid may be null, in which case only the new grid gets the handler. The handler
		/// itself ignores calls while not selected.
		/// </summary>
		private void OnCubeGridChanged(IMyCubeGrid oldIGrid)
		{
			if (oldIGrid is IMyCubeGrid oldGrid)
			{
				oldGrid.OnNaturalGravityChanged -= OnNaturalGravityChanged;
			}

			GetGrid().OnNaturalGravityChanged += OnNaturalGravityChanged;
		}

		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			// Assumes the base produces a MyObjectBuilder_EventNaturalGravityChanged. The Sync
			// field converts to its float value on assignment.
			var objectBuilder = base.Serialize(copy) as MyObjectBuilder_EventNaturalGravityChanged;
			objectBuilder.Gravity = m_gravityTrigger;

			return objectBuilder;
		}

		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);

			// Only stored here. The value is applied in OnAddedToContainer once the synced field
			// is usable.
			m_deserializeBuilder = builder as MyObjectBuilder_EventNaturalGravityChanged;
		}

		/// <summary>
		/// Always saved, so a user-set trigger survives reloads.
		/// </summary>
		public override bool IsSerialized()
		{
			return true;
		}

		private IMyCubeGrid GetTriggerStateKey(IMyTerminalBlock block)
		{
			// The cast requires the block to be a cube block.
			return ((IMyCubeBlock)block).CubeGrid;
		}

		/// <summary>
		/// Ignores its argument and always reads the controller's own grid.
		/// </summary>
		private float GetTriggerStateValue(IMyCubeGrid block)
		{
			return GetGravity();
		}

		private float GetGravity()
		{
			if (GetGrid() is IMyCubeGrid grid)
			{
				// Divides the gravity vector's length by 10 and rounds to two decimals. For
				// example, a length of 9.81 gives 0.981, which rounds to 0.98.
				return (float) System.Math.Round(grid.NaturalGravity.Length() / 10, 2);
			}

			// With no grid, float.MaxValue is returned.
			return float.MaxValue;
		}

		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			((IMyCubeBlock)block).CubeGrid.OnNaturalGravityChanged += OnNaturalGravityChanged;
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			((IMyCubeBlock)block).CubeGrid.OnNaturalGravityChanged -= OnNaturalGravityChanged;
		}

		/// <summary>
		/// The grid argument is unused. The reading is always taken from the controller's current
		/// grid, and the current value is shifted into previous before each raise.
		/// </summary>
		private void OnNaturalGravityChanged(IMyCubeGrid grid)
		{
			if (IsSelected)
			{
				if (Entity is IMyEventControllerBlock block)
				{
					m_previousGravity = m_gravity;
					m_gravity = GetGravity();

					m_eventGeneric.RaiseEvent(GetGrid(), block, m_previousGravity, m_gravity, m_gravityTrigger);
				}
			}
		}

		/// <inheritdoc />
		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			// Rejects every block, since this event takes no block list.
			return false;
		}

		/// <inheritdoc />
		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			if (Entity is IMyEventControllerBlock block)
			{
				m_eventGeneric.AddBlocks(blocks, m_gravityTrigger, block.IsLowerOrEqualCondition);
			}
		}

		/// <inheritdoc />
		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}

		/// <inheritdoc />
		public void NotifyValuesChanged()
		{
			if (Entity is IMyEventControllerBlock block)
			{
				m_eventGeneric.NotifyValuesChanged(block, m_gravityTrigger, GetGravity());
			}
		}

		/// <inheritdoc />
		public void CreateTerminalInterfaceControls<T>() where T :  IMyTerminalBlock
		{

		}

		public void CreateTerminalControls<T>() where T : MyTerminalBlock
		{
			// Each constructed block type gets this slider. Its callbacks look the component up on
			// the block passed in, so they work per block.
			var gravityInterval = new MyTerminalControlSlider<T>("NaturalGravityChangedSlider", MySpaceTexts.DisplayName_EventNaturalGravity, MySpaceTexts.DisplayName_EventNaturalGravity, false, false);
			gravityInterval.SetLimits(0f, 10f);
			gravityInterval.DefaultValue = m_componentDefinition.Gravity;
			gravityInterval.Writer = (b, result) => result.Append(MyValueFormatter.GetFormatedFloat(GetGravity(b), 2));
			gravityInterval.Visible = b => IsVisible(b);
			gravityInterval.Getter = b => GetGravity(b);
			gravityInterval.Setter = (b, v) =>
			{
				SetGravity(b, v);
			};
			// Slider actions step by 0.05 and are enabled only while this event is selected.
			gravityInterval.EnableActions(0.05f, b => IsActionEnabled(b), null);
			gravityInterval.Writer = (b, s) => { s.Append(GetGravity(b)).Append(" g"); };
			MyTerminalControlFactory.AddControl(gravityInterval);
		}

		private static bool IsActionEnabled<T>(T block) where T : IMyTerminalBlock
		{
			if (block.Components.TryGet<MyEventNaturalGravityChanged>(out var component))
			{
				return component.IsSelected;
			}

			return false;
		}

		private static void SetGravity<T>(T b, float value) where T : IMyTerminalBlock
		{
			// Rounds to two decimals (0.456 becomes 0.46). It writes only when selected and
			// different, so an unchanged value isn't written back to the synced field.
			float newGravity = (float)System.Math.Round(value, 2);

			if (b.Components.TryGet<MyEventNaturalGravityChanged>(out var component)
			    && component.IsSelected && newGravity != component.m_gravityTrigger.Value)
			{
				component.m_gravityTrigger.Value = newGravity;
			}
		}

		private static float GetGravity<T>(T b) where T : IMyTerminalBlock
		{
			if (b.Components.TryGet<MyEventNaturalGravityChanged>(out var component))
			{
				// Blocks without this component read as 0.
				return (float)System.Math.Round(component.m_gravityTrigger.Value, 2);
			}
			
			return 0f;
		}

		private static bool IsVisible<T>(T b) where T : IMyTerminalBlock
		{
			if (b.Components.TryGet<MyEventNaturalGravityChanged>(out var component))
			{
				return component.IsSelected;
			}

			return false;
		}

		/// <inheritdoc />
		public override void SetContainer(IMyComponentContainer container)
		{
			// Covers a component selected before it had a container: once the grid is reachable,
			// the handler is attached.
			base.SetContainer(container);

			if (IsSelected)
			{
				IMyCubeGrid grid = GetGrid();
				if (grid != null)
					grid.OnNaturalGravityChanged += OnNaturalGravityChanged;
			}
		}

		/// <inheritdoc />
		public override void OnBeforeRemovedFromContainer()
		{
			// Detaches both grid and block events before base removal, while Entity and the grid
			// are still reachable.
			IMyCubeGrid grid = GetGrid();
			if (grid != null)
				grid.OnNaturalGravityChanged -= OnNaturalGravityChanged;

			if (Entity is IMyCubeBlock cubeBlock)
			{
				cubeBlock.CubeGridChanged -= OnCubeGridChanged;
			}

			base.OnBeforeRemovedFromContainer();
		}
	}
}
