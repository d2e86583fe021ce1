/*
 * Fires event-controller actions when the speed of the controller's own grid crosses a threshold
 * set on a terminal slider. The threshold m_speed is a two-way synced value. OnAddedToContainer
 * restores it from the builder kept by Deserialize, or defaults it to the maximum ship speed, then
 * limits it to 0 through that maximum. On the server the component follows the grid's SpeedChanged
 * event and the controller's CubeGridChanged event. Each speed change is compared with
 * m_previousSpeed to find a crossing, which triggers slot 0 or slot 1 and broadcasts new detailed
 * info. Threshold edits go through NotifyValuesChanged, which re-checks the current speed against
 * the stored m_state instead.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using System;
using System.Collections.Generic;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentType(typeof(MyEventGridSpeedChanged))]
	[MyComponentBuilder(typeof(MyObjectBuilder_EventGridSpeedChanged), true)]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventGridSpeedChanged : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyTerminalControlsProviderComponent
	{
		/// <summary>
		/// Above means the chosen condition holds and maps to slot 0; Bellow means it does not and
		/// maps to slot 1. None only marks "no change" inside NotifyValuesChanged.
		/// </summary>
		private enum MyTriggerState
		{
			None,
			Bellow,
			Above,
		}

		/// <summary>
		/// Zero-based action slots passed to TriggerAction; the info text shows them as slot + 1.
		/// </summary>
		static readonly int ABOVE_ACTION_SLOT = 0;
		static readonly int BELLOW_ACTION_SLOT = 1;

		private MyEventGridSpeedChangedDefinition m_componentDefinition;
		/// <summary>
		/// Held from Deserialize until OnAddedToContainer applies the saved speed, then set back to
		/// null.
		/// </summary>
		private MyObjectBuilder_EventGridSpeedChanged m_deserializeBuilder;
		/// <summary>
		/// Threshold in m/s; the slider's setter writes Value from any peer.
		/// </summary>
		private readonly Sync<float, SyncDirection.BothWays> m_speed;
		/// <summary>
		/// The last grid speed seen; a crossing is judged between this value and the new speed.
		/// </summary>
		private float m_previousSpeed;

		private MyTriggerState m_state;

		/// <inheritdoc/>
		public override string ComponentTypeDebugString
		{
			get { return "MyEventGridSpeedChanged"; }
		}

		/// <inheritdoc/>
		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);

			m_componentDefinition = definition as MyEventGridSpeedChangedDefinition;
			if (m_componentDefinition != null)
			{
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
			}
		}

		/// <inheritdoc/>
		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();

			if (m_deserializeBuilder != null)
			{
				m_speed.SetLocalValue(m_deserializeBuilder.Speed);
				m_deserializeBuilder = null;
			}
			else
			{
				m_speed.SetLocalValue(MyGridPhysics.ShipMaxLinearVelocity());
			}
			// Keeps the threshold between 0 and the maximum ship speed.
			m_speed.ValidateRange(0, MyGridPhysics.ShipMaxLinearVelocity());

			if (Sync.IsServer)
			{
				// Server only: a threshold change from any peer re-runs the check through
				// NotifyValuesChanged.
				m_speed.ValueChanged += OnSpeedChanged;
			}

			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				m_previousSpeed = eventController.CubeGrid.Speed;

				// Sets the starting state without firing any action. For example, with the
				// lower-or-equal condition, a threshold of 50 and a speed of 30, the state starts
				// as Above.
				if (eventController.IsLowerOrEqualCondition)
				{
					m_state = m_previousSpeed <= m_speed ? MyTriggerState.Above : MyTriggerState.Bellow;
				}
				else
				{
					m_state = m_previousSpeed >= m_speed ? MyTriggerState.Above : MyTriggerState.Bellow;
				}

				SubscribeEvents(eventController);
			}
		}

		private void SubscribeEvents(IMyEventControllerBlock block)
		{
			// Clients neither subscribe nor evaluate; they only receive the broadcast info.
			if (!Sync.IsServer)
			{
				return;
			}
			// This hook is attached even when there is no grid, so a grid attached later still
			// gets its handlers.
			block.CubeGridChanged += OnCubeGridChanged;
			var grid = block.CubeGrid;
			if (grid == null)
			{
				return;
			}

			grid.SpeedChanged += OnGridSpeedChanged;
			grid.OnClosing += OnGridClosing;
		}

		private void OnCubeGridChanged(IMyCubeGrid oldGrid)
		{
			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				// Removes the handlers from the old grid and the CubeGridChanged handler before
				// adding them again, so nothing is attached twice.
				UnsubscribeEvents(eventController, oldGrid);
				SubscribeEvents(eventController);
			}
		}

		private void OnGridSpeedChanged(IMyCubeGrid grid)
		{
			// On these early returns m_previousSpeed is left as it was.
			if (!IsSelected)
			{
				return;
			}

			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				if (!eventController.IsWorking)
				{
					return;
				}
				var speedThreadhold = m_speed;
				var newSpeed = grid.Speed;
				var shouldRaiseEvent = false;

				// A crossing example for lower-or-equal with threshold 50: previous 60 and new 45
				// gives Above and slot 0. Previous 45 and new 60 gives Bellow and slot 1. For the
				// other condition, previous 40 and new 55 gives Above.
				if (eventController.IsLowerOrEqualCondition)
				{
					if (m_previousSpeed > speedThreadhold && newSpeed <= speedThreadhold)
					{
						m_state = MyTriggerState.Above;
						eventController.TriggerAction(ABOVE_ACTION_SLOT);
						shouldRaiseEvent = true;
					}
					else if (m_previousSpeed <= speedThreadhold && newSpeed > speedThreadhold)
					{
						m_state = MyTriggerState.Bellow;
						eventController.TriggerAction(BELLOW_ACTION_SLOT);
						shouldRaiseEvent = true;
					}
				}
				else if (m_previousSpeed >= speedThreadhold && newSpeed < speedThreadhold)
				{
					m_state = MyTriggerState.Bellow;
					eventController.TriggerAction(BELLOW_ACTION_SLOT);
					shouldRaiseEvent = true;
				}
				else if (m_previousSpeed < speedThreadhold && newSpeed >= speedThreadhold)
				{
					m_state = MyTriggerState.Above;
					eventController.TriggerAction(ABOVE_ACTION_SLOT);
					shouldRaiseEvent = true;
				}

				// Info is broadcast even when nothing crossed, using the current state's slot, so
				// the terminal shows the live speed through the limited broadcast.
				var slot = m_state == MyTriggerState.Bellow ? BELLOW_ACTION_SLOT : ABOVE_ACTION_SLOT;
				BroadcastDetailedInfoChanged(newSpeed, slot, shouldRaiseEvent);

				// Updated after every evaluated change, whether or not it triggered.
				m_previousSpeed = newSpeed;
			}
		}

		private void OnSpeedChanged(SyncBase obj)
		{
			NotifyValuesChanged();
		}

		/// <summary>
		/// The threshold moved while the speed may not have, so the check uses m_state instead of
		/// m_previousSpeed. Example: with the greater-or-equal condition, state Bellow and speed
		/// 30, lowering the threshold to 20 switches to Above and fires slot 0.
		/// </summary>
		public void NotifyValuesChanged()
		{
			if (!Sync.IsServer)
			{
				return;
			}

			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				var newState = MyTriggerState.None;
				var speed = eventController.CubeGrid.Speed;
				var speedThreadhold = m_speed;
				if (eventController.IsLowerOrEqualCondition)
				{
					if (m_state == MyTriggerState.Above && speed > speedThreadhold)
					{
						newState = MyTriggerState.Bellow;
					}
					else if (m_state == MyTriggerState.Bellow && speedThreadhold >= speed)
					{
						newState = MyTriggerState.Above;
					}
				}
				else if (m_state == MyTriggerState.Above && speedThreadhold > speed)
				{
					newState = MyTriggerState.Bellow;
				}
				else if (m_state == MyTriggerState.Bellow && speed >= speedThreadhold)
				{
					newState = MyTriggerState.Above;
				}
				var slot = newState == MyTriggerState.Bellow ? BELLOW_ACTION_SLOT : ABOVE_ACTION_SLOT;
				// None means nothing changed; in that case the slot is taken from the current
				// state and the info is sent untriggered.
				if (m_state != newState && newState != MyTriggerState.None)
				{
					m_state = newState;
					eventController.TriggerAction(slot);
					BroadcastDetailedInfoChanged(speed, slot, true);
				}
				else
				{
					slot = m_state == MyTriggerState.Bellow ? BELLOW_ACTION_SLOT : ABOVE_ACTION_SLOT;
					BroadcastDetailedInfoChanged(speed, slot, false);
				}
			}
		}

		/// <summary>
		/// As with other events, a triggered update reaches all clients and other updates use the
		/// terminal-info broadcast.
		/// </summary>
		private void BroadcastDetailedInfoChanged(float newValue, int slot, bool triggered)
		{
			if (Entity is IMyTerminalBlock)
			{
				if (triggered)
				{
					MyMultiplayer.RaiseEvent(this, x => (Action<int, float>)x.UpdateDetailedInfoAllBroadcast, slot, newValue);
				}
				else
				{
					MyMultiplayer.RaiseEvent(this, x => (Action<int, float>)x.UpdateDetailedInfoLimitedBroadcast, slot, newValue);
				}
			}
		}

		[Reliable, ServerInvoked, BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, float value)
		{
			UpdateDetailedInfo(slot, value);
		}

		[Reliable, ServerInvoked, Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, float value)
		{
			UpdateDetailedInfo(slot, value);
		}

		private void UpdateDetailedInfo(int slot, float value)
		{
			if (!Sync.IsDedicated)
			{
				var termBlock = Entity as IMyTerminalBlock;
				if (termBlock != null)
				{
					var eventBlock = Entity as IMyEventControllerBlock;
					if (eventBlock != null)
					{
						termBlock.ClearDetailedInfo();
						// Each peer uses its own synced copy of m_speed as the shown threshold;
						// value is the grid speed sent by the server.
						UpdateDetailedInfo(termBlock.GetDetailedInfo(), (float)m_speed, slot, value, eventBlock.IsLowerOrEqualCondition);
						termBlock.SetDetailedInfoDirty();
					}
				}
			}
		}

		/// <summary>
		/// Appends the event name if it has one, then the condition, the threshold, the input speed
		/// and the one-based output number, each on its own line. For example, slot 1 is shown as
		/// output 2.
		/// </summary>
		public void UpdateDetailedInfo(StringBuilder info, float conditionValue, int slot, float value, bool isLowerOrEqualCondition)
		{
			if (EventDisplayName != MyStringId.NullOrEmpty)
			{
				var eventName = MyTexts.GetString(EventDisplayName);
				MyTexts.AppendFormat(info, MySpaceTexts.EventInfo, eventName);
				info.AppendLine();
			}

			if (isLowerOrEqualCondition)
			{
				MyTexts.AppendFormat(info, MySpaceTexts.EventBellowEqualInfo);
			}
			else
			{
				MyTexts.AppendFormat(info, MySpaceTexts.EventAboveEqualInfo);
			}
			info.AppendLine();

			var measuremnetUnit = MyTexts.GetString(MySpaceTexts.MeasurementUnit_Mps);
			var thresValue = FormatValue(conditionValue);
			MyTexts.AppendFormat(info, MySpaceTexts.EventThresholdInfo, thresValue, measuremnetUnit);
			info.AppendLine();

			var valueStr = FormatValue(value);
			MyTexts.AppendFormat(info, MySpaceTexts.EventInputInfo, valueStr, measuremnetUnit);
			info.AppendLine();

			MyTexts.AppendFormat(info, MySpaceTexts.EventOutputInfo, slot + 1);
		}

		private string FormatValue(float value)
		{
			// Speeds are shown with two decimals.
			return MyValueFormatter.GetFormatedFloat(value, 2);
		}

		private void OnGridClosing(VRage.ModAPI.IMyEntity obj)
		{
			// A closing grid has all of its handlers removed, along with the controller's
			// CubeGridChanged hook.
			UnsubscribeGridEvents();
		}

		private void UnsubscribeGridEvents()
		{
			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				UnsubscribeEvents(eventController, eventController.CubeGrid);
			}
		}

		private void UnsubscribeEvents(IMyEventControllerBlock block, IMyCubeGrid cubeGrid)
		{
			// This mirrors SubscribeEvents, which attaches handlers only on the server.
			if (!Sync.IsServer)
			{
				return;
			}
			block.CubeGridChanged -= OnCubeGridChanged;
			if (cubeGrid == null)
			{
				return;
			}

			cubeGrid.SpeedChanged -= OnGridSpeedChanged;
			cubeGrid.OnClosing -= OnGridClosing;
		}

		/// <inheritdoc/>
		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			// The current threshold is saved so OnAddedToContainer can restore it on load.
			var builder = base.Serialize(copy) as MyObjectBuilder_EventGridSpeedChanged;
			builder.Speed = m_speed;
			return builder;
		}

		/// <inheritdoc/>
		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);
			// The builder is only stored here; its speed is applied when the component is added to
			// its container.
			m_deserializeBuilder = builder as MyObjectBuilder_EventGridSpeedChanged;
		}

		/// <inheritdoc/>
		public override bool IsSerialized()
		{
			return true;
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}

		/// <summary>
		/// Slider for the threshold, ranging from 0 to the maximum ship speed and defaulting to the
		/// maximum. It and its toolbar actions apply only while this event is the selected one.
		/// </summary>
		public void CreateTerminalControls<T>() where T : MyTerminalBlock
		{
			var control = new MyTerminalControlSlider<T>("Speed", MySpaceTexts.EventControllerBlock_SpeedThreshold_Title, MySpaceTexts.EventControllerBlock_SpeedThreshold_Tooltip);
			control.SetLimits(0, MyGridPhysics.ShipMaxLinearVelocity());
			control.DefaultValue = MyGridPhysics.ShipMaxLinearVelocity();
			control.Writer = (b, result) =>
			{
				// SI: m/s
				result.Append(MyValueFormatter.GetFormatedFloat(GetSpeed(b), 2)).Append(MyTexts.GetString(MySpaceTexts.MeasurementUnit_Mps));
			};
			control.Visible = (b) => IsVisible(b);
			control.Getter = (b) => GetSpeed(b);
			control.Setter = (b, v) =>
			{
				SetSpeed(b, v);
			};

			control.EnableActions(0.05f, IsActionEnabled);

			MyTerminalControlFactory.AddControl(control);
		}

		private static bool IsActionEnabled<T>(T block) where T : IMyTerminalBlock
		{
			MyEventGridSpeedChanged comp;
			return block.Components.TryGet(out comp) && comp.IsSelected;
		}

		private static void SetSpeed<T>(T b, float value) where T : IMyTerminalBlock
		{
			MyEventGridSpeedChanged component;
			if (b.Components.TryGet(out component))
			{
				// Setting Value syncs the threshold; on the server the ValueChanged hook then
				// re-runs NotifyValuesChanged.
				component.m_speed.Value = value;
			}
		}

		private static float GetSpeed<T>(T b) where T : IMyTerminalBlock
		{
			MyEventGridSpeedChanged component;
			if (b.Components.TryGet(out component))
			{
				return component.m_speed.Value;
			}
			// A block without this component reads as 0.
			return 0f;
		}

		private static bool IsVisible<T>(T b) where T : IMyTerminalBlock
		{
			MyEventGridSpeedChanged component;
			return b.Components.TryGet(out component) && component.IsSelected;
		}

		public int TerminalControlCreationPriority
		{
			get { return 1; }
		}

		/// <inheritdoc/>
		public MyStringId EventDisplayName { get { return MySpaceTexts.DisplayName_EventGridSpeedChanged; } }

		public long UniqueSelectionId { get; private set; }

		/// <inheritdoc/>
		public bool IsSelected { get; set; }

		/// <inheritdoc/>
		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			// The event watches the controller's own grid, so no blocks can be listed.
			return false;
		}

		/// <inheritdoc/>
		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
		}

		/// <inheritdoc/>
		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
		}

		/// <inheritdoc/>
		public string YesNoToolbarYesDescription { get; }
		public string YesNoToolbarNoDescription { get; }

		/// <inheritdoc/>
		public bool IsThresholdUsed { get { return false; } }

		/// <inheritdoc/>
		public bool IsConditionSelectionUsed { get { return true; } }

		/// <inheritdoc/>
		public bool IsBlocksListUsed { get { return false; } }
	}

	/// <summary>
	/// Definition data read at load; the direct cast throws InvalidCastException if the builder is
	/// of another type.
	/// </summary>
	[MyDefinitionType(typeof(MyObjectBuilder_EventGridSpeedChangedDefinition))]
	public class MyEventGridSpeedChangedDefinition : MyComponentDefinitionBase
	{
		public long UniqueSelectionId;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			var componentBuilder = (MyObjectBuilder_EventGridSpeedChangedDefinition)builder;
			this.UniqueSelectionId = componentBuilder.UniqueSelectionId;
		}
	}
}
