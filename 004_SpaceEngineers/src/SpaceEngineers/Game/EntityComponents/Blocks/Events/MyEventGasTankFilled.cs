/*
 * Fires event-controller actions when any selected gas tank's filled ratio changes, with the
 * tracking, threshold test and detailed-info text delegated to a
 * MyEventControllerGenericEvent<IMyGasTank> built in Init. Init hands that helper delegates that
 * turn a terminal block into a tank, read its ratio as a float, and hook or unhook the tank's
 * FilledRatioChanged event. A ratio change enters through OnFilledRationChanged and goes to the
 * helper's RaiseEvent with the controller's current threshold. On the server, the helper's
 * DetailedInfoChanged is relayed to clients by a network event, and each non-dedicated peer
 * rebuilds the block's terminal text. Init must run before AddBlocks, RemoveBlocks or
 * NotifyValuesChanged, because they all use m_eventGeneric.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Game.Entities.Interfaces;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.ModAPI;
using System;
using System.Collections.Generic;
using VRage.Plugins;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Utils;
using VRage.Network;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Multiplayer;
using VRage;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentType(typeof(MyEventGasTankFilled))]
	[MyComponentBuilder(typeof(MyObjectBuilder_EventGasTankFilled), true)]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventGasTankFilled : MyEventProxyEntityComponent, IMyEventComponentWithGui
	{
		/// <summary>
		/// Created in Init; the block list, trigger checks and info text below all go through it.
		/// </summary>
		private MyEventControllerGenericEvent<IMyGasTank> m_eventGeneric;

		/// <inheritdoc/>
		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);

			// Any other definition type leaves UniqueSelectionId at its default of 0.
			var componentDefinition = definition as MyEventGasTankFilledDefinition;
			if (componentDefinition != null)
			{
				UniqueSelectionId = componentDefinition.UniqueSelectionId;
			}

			m_eventGeneric = new MyEventControllerGenericEvent<IMyGasTank>()
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName,
			};

			// Only the server listens, so detailed-info updates are only broadcast from the
			// server.
			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
		{
			if (Entity is IMyTerminalBlock)
			{
				// A triggered change goes to every client through the Broadcast-marked method;
				// other updates use the BroadcastTerminalInfo-marked one.
				if (triggered)
				{
					MyMultiplayer.RaiseEvent(this, x => (Action<int, long, float>)x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				}
				else
				{
					MyMultiplayer.RaiseEvent(this, x => (Action<int, long, float>)x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
				}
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
			// No terminal text is built on a dedicated server.
			if (!Sync.IsDedicated)
			{
				var termBlock = Entity as IMyTerminalBlock;
				if (termBlock != null)
				{
					var eventBlock = Entity as IMyEventControllerBlock;
					if (eventBlock != null)
					{
						// The text is cleared and rebuilt from scratch, then marked dirty so the
						// terminal redraws it.
						termBlock.ClearDetailedInfo();
						m_eventGeneric.UpdateDetailedInfo(termBlock.GetDetailedInfo(), eventBlock.Threshold, slot, entityId, value, eventBlock.IsLowerOrEqualCondition);
						termBlock.SetDetailedInfoDirty();
					}
				}
			}
		}

		/// <inheritdoc/>
		public override string ComponentTypeDebugString
		{
			get { return "MyEventGasTankFilled"; }
		}

		private IMyGasTank GetTriggerStateKey(IMyTerminalBlock block)
		{
			return block as IMyGasTank;
		}

		private float GetTriggerStateValue(IMyGasTank gasTank)
		{
			// FilledRatio is a double; the generic helper works in float.
			return (float)gasTank.FilledRatio;
		}

		private void OnFilledRationChanged(IMyGasTank gasTank, double previousFilledRatio, double newFilledRatio)
		{
			var eventController = Entity as IMyEventControllerBlock;
			if(eventController != null)
			{
				// Both the old and the new ratio are passed, so the helper can compare each side
				// against the threshold.
				m_eventGeneric.RaiseEvent(gasTank, eventController, (float)previousFilledRatio, (float)newFilledRatio, eventController.Threshold);
			}
		}

		public void NotifyValuesChanged()
		{
			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				// Called after the threshold or condition changes, so the helper re-checks the
				// tracked tanks against the new values.
				m_eventGeneric.NotifyValuesChanged(eventController, eventController.Threshold, null);
			}
		}

		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			var gasTank = block as IMyGasTank;
			if (gasTank != null)
			{
				// Matches the removal in UnsubscribeBlockEvent; the helper decides when each of
				// the two is called.
				gasTank.FilledRatioChanged += OnFilledRationChanged;
			}
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			var gasTank = block as IMyGasTank;
			if (gasTank != null)
			{
				gasTank.FilledRatioChanged -= OnFilledRationChanged;
			}
		}

		/// <inheritdoc/>
		public MyStringId EventDisplayName { get { return MySpaceTexts.DisplayName_EventGasTankFilled; } }

		/// <inheritdoc/>
		public bool IsThresholdUsed { get { return true; } }

		/// <inheritdoc/>
		public bool IsBlocksListUsed { get { return true; } }

		/// <inheritdoc/>
		public bool IsConditionSelectionUsed { get { return true; } }

		public string YesNoToolbarYesDescription { get; }
		public string YesNoToolbarNoDescription { get; }

		public long UniqueSelectionId { get; private set; }

		/// <inheritdoc/>
		public bool IsSelected { get; set; }

		/// <inheritdoc/>
		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			// Only gas tanks may be picked for this event's block list.
			return block is IMyGasTank;
		}

		/// <inheritdoc/>
		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			var eventController = Entity as IMyEventControllerBlock;
			if (eventController != null)
			{
				// The threshold and condition in force at add time are passed along with the
				// blocks.
				m_eventGeneric.AddBlocks(blocks, eventController.Threshold, eventController.IsLowerOrEqualCondition);
			}
		}

		/// <inheritdoc/>
		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}
	}

	/// <summary>
	/// Definition data read at load; the direct cast throws InvalidCastException if the builder is
	/// of another type.
	/// </summary>
	[MyDefinitionType(typeof(MyObjectBuilder_EventGasTankFilledDefinition))]
	public class MyEventGasTankFilledDefinition : MyComponentDefinitionBase
	{
		public long UniqueSelectionId;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			var componentBuilder = (MyObjectBuilder_EventGasTankFilledDefinition)builder;
			this.UniqueSelectionId = componentBuilder.UniqueSelectionId;
		}
	}
}
