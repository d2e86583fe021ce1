/*
 * Lets an event controller block react to the height of its own grid above a planet surface,
 * compared against a per-block synced height threshold. No block list is involved: the trigger key
 * is the controller's own grid, and the value is the altitude reported by the HUD helper. The
 * component listens to the grid's position changes only while it is selected. On each move it
 * recomputes the height and raises the generic event with the previous and new heights. The
 * threshold is range-limited by the definition, saved and restored with the block, and edited
 * through a terminal slider. Detailed-info text reaches clients through the same server RPC path
 * the other event components use.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.Debugging;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Graphics.GUI;
using Sandbox.Game.Gui;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.Definitions;
using VRage.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using VRage.Library.Utils;
using VRage.Game;
using VRage.Input;
using Sandbox.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ModAPI;
using VRage.Game.Entity;
using VRage.Sync;
using Sandbox.Game.Screens.Terminal.Controls;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentBuilder(typeof(MyObjectBuilder_EventSurfaceHeight), true)]
	[MyComponentType(typeof(MyEventSurfaceHeight))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventSurfaceHeight : MyEventProxyEntityComponent, IMyEventControllerEntityComponent, IMyEventComponentWithGui, IMyTerminalControlsProviderComponent
	{
		/// <summary>
		/// Keyed by the grid, because the height belongs to the whole grid, not to any listed
		/// block.
		/// </summary>
		private MyEventControllerGenericEvent<IMyCubeGrid> m_eventGeneric;
		private MyEventSurfaceHeightDefinition m_componentDefinition;
		/// <summary>
		/// Holds the saved state from Deserialize until OnAddedToContainer can apply it to the
		/// synced value.
		/// </summary>
		private MyObjectBuilder_EventSurfaceHeight m_deserializeBuilder = null;
		/// <summary>
		/// Synced threshold that is writable from both sides; it replaces the controller's shared
		/// threshold, which this event does not use.
		/// </summary>
		private readonly Sync<float, SyncDirection.BothWays> m_heightTrigger;
		/// <summary>
		/// Both values start at 0, so the first move after loading reports a previous height of 0.
		/// </summary>
		private float m_previousHeight = 0f;
		private float m_height = 0f;
		private bool m_isSelected = false;

		public override string ComponentTypeDebugString => "MyEventSurfaceHeight";

		/// <summary>
		/// Threshold and block list are off, because this event has its own slider and no block
		/// list.
		/// </summary>
		public bool IsThresholdUsed => false;
		public bool IsBlocksListUsed => false;
		public bool IsConditionSelectionUsed => true;

		public string YesNoToolbarYesDescription
		{
			get;
		}

		public string YesNoToolbarNoDescription
		{
			get;
		}

		public long UniqueSelectionId { get; private set; }

		public bool IsSelected
		{
			get
			{
				return m_isSelected;
			}
			set
			{
				// Acts only on a real change, so setting the same value twice never attaches the
				// position handler twice.
				if (m_isSelected != value)
				{
					m_isSelected = value;

					if (GetGrid() is MyCubeGrid grid)
					{
						if (m_isSelected)
						{
							grid.PositionComp.OnPositionChanged += PositionComp_OnPositionChanged;
						}
						else
						{
							grid.PositionComp.OnPositionChanged -= PositionComp_OnPositionChanged;
						}
					}
				}
			}
		}
		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventSurfaceHeight;

		public int TerminalControlCreationPriority => 1;

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyEventSurfaceHeightDefinition;
			if (m_componentDefinition != null)
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;

			// IsObservingBlocks is false because the watched object is the grid itself.
			m_eventGeneric = new MyEventControllerGenericEvent<IMyCubeGrid>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName,
				ValueSymbol = MyCommonTexts.LengthUnitSymbol,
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
			if (this.Entity is IMyTerminalBlock)
			{
				if (triggered)
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				else
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
			}
		}

		[ServerInvokedAttribute, Reliable, BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}


		[ServerInvokedAttribute, Reliable, Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		private void UpdateDetailedInfo(int slot, long entityId, float value)
		{
			if (!Sync.IsDedicated)
			{
				var txt = this.Entity as IMyTerminalBlock;
				if (txt != null)
				{
					var eventBlock = this.Entity as IMyEventControllerBlock;
					if (eventBlock != null)
					{
						txt.ClearDetailedInfo();
						// Uses this component's own synced threshold, converted to float, in place
						// of the controller's threshold.
						m_eventGeneric.UpdateDetailedInfo(txt.GetDetailedInfo(), (float)m_heightTrigger, slot, entityId, value, eventBlock.IsLowerOrEqualCondition);
						txt.SetDetailedInfoDirty();
					}
				}
			}
		}

		/// <summary>
		/// Shows values with zero decimal places, next to the length unit symbol.
		/// </summary>
		private string FormatValue(float value)
		{
			return MyValueFormatter.GetFormatedFloat(value, 0);
		}

		private IMyCubeGrid GetGrid()
		{
			// Returns null when the component is not on a cube block or has no container.
			if (Container?.Entity is IMyCubeBlock block)
				return block.CubeGrid;
			return null;
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();

			// The definition bounds are applied before a value is set, so both the loaded value
			// and the default fall within them.
			m_heightTrigger.ValidateRange(m_componentDefinition.MinimalHeight, m_componentDefinition.MaximalHeight);
			if (m_deserializeBuilder != null)
			{
				// A saved height wins; without one the threshold starts at the minimal height, and
				// the builder is dropped after use.
				m_heightTrigger.SetLocalValue(m_deserializeBuilder.Height);
				m_deserializeBuilder = null;
			}
			else
			{
				m_heightTrigger.SetLocalValue(m_componentDefinition.MinimalHeight);
			}
		}

		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			MyObjectBuilder_EventSurfaceHeight ob = base.Serialize(copy) as MyObjectBuilder_EventSurfaceHeight;
			ob.Height = m_heightTrigger;
			return ob;
		}

		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);
			// Only stored here, because the synced value is set later, once the component is in
			// its container.
			m_deserializeBuilder = builder as MyObjectBuilder_EventSurfaceHeight;
		}

		public override bool IsSerialized()
		{
			return true;
		}

		private IMyCubeGrid GetTriggerStateKey(IMyTerminalBlock block)
		{
			return block.CubeGrid;
		}

		private float GetTriggerStateValue(IMyCubeGrid block)
		{
			// The key is ignored; the height always comes from this component's own grid.
			return GetHeight();
		}

		private float GetHeight()
		{
			var grid = GetGrid();
			if (grid != null)
				return MyGuiScreenHudSpace.GetHeightAboveSurface(grid);
			else
				return float.MaxValue;
		}

		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			// Subscribes to the same position event that the IsSelected setter manages.
			block.CubeGrid.PositionComp.OnPositionChanged += PositionComp_OnPositionChanged;
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			block.CubeGrid.PositionComp.OnPositionChanged -= PositionComp_OnPositionChanged;
		}

		private void PositionComp_OnPositionChanged(VRage.Game.Components.MyPositionComponentBase obj)
		{
			if (this.IsSelected)
			{
				var eventBlock = this.Entity as IMyEventControllerBlock;
				if (eventBlock != null)
				{
					// Shifts the last reading to "previous" before measuring again, so the helper
					// can see the change between two moves.
					m_previousHeight = m_height;
					m_height = GetHeight();
					m_eventGeneric.RaiseEvent(GetGrid(), eventBlock, m_previousHeight, m_height, m_heightTrigger);
				}
			}
		}

		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			// Always false, because no blocks can be listed for this event.
			return false;
		}

		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			var eventBlock = this.Entity as IMyEventControllerBlock;
			if (eventBlock != null)
				m_eventGeneric.AddBlocks(blocks, m_heightTrigger, eventBlock.IsLowerOrEqualCondition);
		}

		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}

		public void NotifyValuesChanged()
		{
			var eventBlock = this.Entity as IMyEventControllerBlock;
			if (eventBlock != null)
				m_eventGeneric.NotifyValuesChanged(eventBlock, m_heightTrigger, GetHeight());
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}

		public void CreateTerminalControls<T>() where T : MyTerminalBlock
		{
			// The slider range and default come from the definition, the same values
			// OnAddedToContainer uses.
			var heightTreshold = new MyTerminalControlSlider<T>("SurfaceheightSlider", MySpaceTexts.EventControllerBlock_Height_Title, MySpaceTexts.EventControllerBlock_Height_Title, false, false);
			heightTreshold.SetLimits(m_componentDefinition.MinimalHeight, m_componentDefinition.MaximalHeight);
			heightTreshold.DefaultValue = m_componentDefinition.MinimalHeight;
			// The static GetHeight overload reads the threshold, not the live altitude, so the
			// slider shows the set limit to one decimal place.
			heightTreshold.Writer = (b, result) => result.Append(MyValueFormatter.GetFormatedFloat(GetHeight(b), 1));
			heightTreshold.Visible = b => IsVisible(b);
			heightTreshold.Getter = b => GetHeight(b);
			heightTreshold.Setter = (b, v) => SetHeight(b, v);
			// Toolbar actions step the threshold by 0.05 and are enabled only while this event is
			// selected.
			heightTreshold.EnableActions(0.05f, IsActionEnabled);
			MyTerminalControlFactory.AddControl(heightTreshold);
		}

		private static bool IsActionEnabled<T>(T block) where T : IMyTerminalBlock
		{
			MyEventSurfaceHeight eventSurfaceHeight;
			return (block.Components.TryGet<MyEventSurfaceHeight>(out eventSurfaceHeight)) && eventSurfaceHeight.IsSelected;
		}

		private static void SetHeight<T>(T b, float value) where T : IMyTerminalBlock
		{
			MyEventSurfaceHeight eventSurfaceHeight;
			if (b.Components.TryGet<MyEventSurfaceHeight>(out eventSurfaceHeight))
			{
				// Writes the synced value, then re-evaluates the event with the new threshold.
				eventSurfaceHeight.m_heightTrigger.Value = value;
				eventSurfaceHeight.NotifyValuesChanged();
			}
		}

		private static float GetHeight<T>(T b) where T : IMyTerminalBlock
		{

			MyEventSurfaceHeight eventSurfaceHeight;
			if (b.Components.TryGet<MyEventSurfaceHeight>(out eventSurfaceHeight))
				return eventSurfaceHeight.m_heightTrigger.Value;
			// Returns 0 when the block has no surface-height component.
			return 0;
		}

		private static bool IsVisible<T>(T b) where T : IMyTerminalBlock
		{
			MyEventSurfaceHeight eventSurfaceHeight;
			return b.Components.TryGet<MyEventSurfaceHeight>(out eventSurfaceHeight) && eventSurfaceHeight.IsSelected;
		}

		public override void SetContainer(IMyComponentContainer container)
		{
			base.SetContainer(container);
			// When the component moves into a container while selected, it re-attaches to the new
			// grid's position event.
			if (IsSelected && GetGrid() is IMyCubeGrid grid)
			{
				grid.PositionComp.OnPositionChanged += PositionComp_OnPositionChanged;
			}
		}

		public override void OnBeforeRemovedFromContainer()
		{
			// Unhooking runs before the base removal, while the grid can still be reached through
			// the container.
			if (GetGrid() is IMyCubeGrid grid)
			{
				grid.PositionComp.OnPositionChanged -= PositionComp_OnPositionChanged;
			}
			base.OnBeforeRemovedFromContainer();
		}
	}

	[MyDefinitionType(typeof(MyObjectBuilder_EventSurfaceHeightDefinition))]
	public class MyEventSurfaceHeightDefinition : MyComponentDefinitionBase
	{
		/// <summary>
		/// The two bounds set the slider limits and the valid range of the synced threshold.
		/// </summary>
		public long UniqueSelectionId;
		public float MinimalHeight;
		public float MaximalHeight;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			MyObjectBuilder_EventSurfaceHeightDefinition eventGridDefinition = (MyObjectBuilder_EventSurfaceHeightDefinition)builder;
			UniqueSelectionId = eventGridDefinition.UniqueSelectionId;
			MinimalHeight = eventGridDefinition.MinimalHeight;
			MaximalHeight = eventGridDefinition.MaximalHeight;
		}
	}
}
