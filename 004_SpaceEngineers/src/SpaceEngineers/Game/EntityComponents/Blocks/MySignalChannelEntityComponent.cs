/*
 * Stores an integer signal channel on a block, keeps it within the definition's range, saves it
 * with the block, syncs it across multiplayer and exposes it through a terminal slider and two
 * toolbar actions. Init reads the definition's range. Deserialize may then hold a saved builder,
 * and OnAddedToContainer picks either the saved channel or the default. Slider edits, the
 * script-facing Channel property and both actions all pass through ValidateAndSet, which drops
 * values outside the range. The set-and-send action runs on the server, so a client forwards it as
 * a network event; the server sets the channel and then asks the block's signal sender to send.
 */
using Sandbox;
using Sandbox.Common;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.ModAPI.Ingame;
using System;
using System.Linq;
using System.Text;
using VRage;
using VRage.Collections;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.Sync;
using VRageMath;
using Sandbox.Game.Screens;
using VRage.ModAPI;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyComponentType(typeof(MySignalChannelEntityComponent), typeof(IMySignalChannelProvider))]
[MyComponentBuilder(typeof(MyObjectBuilder_SignalChannelEntityComponent), true)]
public class MySignalChannelEntityComponent : MyEventProxyEntityComponent, IMyTerminalControlsProviderComponent, IMySignalChannelProvider
{
	private MySignalChannelEntityComponentDefinition m_componentDefinition;

	private MyObjectBuilder_SignalChannelEntityComponent m_deserializeBuilder;

	/// <summary>
	/// Synced in both directions between server and clients; Init limits the values it accepts to
	/// the definition's range.
	/// </summary>
	private readonly Sync<int, SyncDirection.BothWays> m_channel;

	public override string ComponentTypeDebugString => "MySignalChannelEntityComponent";

	public int TerminalControlCreationPriority => 0;

	int IMySignalChannelProvider.Channel
	{
		get
		{
			return m_channel.Value;
		}
		set
		{
			// Scripts get the same range check as the slider, so an out-of-range value leaves the
			// channel unchanged.
			ValidateAndSet(value);
		}
	}

	public override void Init(MyComponentDefinitionBase definition)
	{
		base.Init(definition);
		m_componentDefinition = definition as MySignalChannelEntityComponentDefinition;
		// Sets the range that the synced value checks every new value against.
		m_channel.ValidateRange(m_componentDefinition.ChannelMinValue, m_componentDefinition.ChannelMaxValue);
	}

	public override void OnAddedToContainer()
	{
		base.OnAddedToContainer();
		// A saved channel is used only if Deserialize ran before the component joined its entity;
		// otherwise the definition's default is used.
		m_channel.Value = ((m_deserializeBuilder != null) ? m_deserializeBuilder.Channel : m_componentDefinition.ChannelDefault);
	}

	public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
	{
		MyObjectBuilder_SignalChannelEntityComponent myObjectBuilder_SignalChannelEntityComponent = base.Serialize(copy) as MyObjectBuilder_SignalChannelEntityComponent;
		myObjectBuilder_SignalChannelEntityComponent.Channel = m_channel.Value;
		return myObjectBuilder_SignalChannelEntityComponent;
	}

	public override void Deserialize(MyObjectBuilder_ComponentBase builder)
	{
		base.Deserialize(builder);
		m_deserializeBuilder = builder as MyObjectBuilder_SignalChannelEntityComponent;
	}

	public override bool IsSerialized()
	{
		return true;
	}

	public void CreateTerminalControls<T>() where T : MyTerminalBlock
	{
		// Controls are registered once per component type, so later calls return here without
		// adding duplicates.
		if (MyTerminalControlFactory.AreControlsCreated<MySignalChannelEntityComponent>())
		{
			return;
		}
		MyTerminalControlSlider<T> myTerminalControlSlider = new MyTerminalControlSlider<T>("Channel", MySpaceTexts.SignalChannel_SetChannel_Title, MySpaceTexts.SignalChannel_SetChannel_Tooltip)
		{
			ParseAsInteger = true
		};
		myTerminalControlSlider.SetLimits(m_componentDefinition.ChannelMinValue, m_componentDefinition.ChannelMaxValue);
		myTerminalControlSlider.DefaultValue = m_componentDefinition.ChannelDefault;
		myTerminalControlSlider.Setter = ChannelSetter<T>;
		myTerminalControlSlider.Getter = ChannelGetter<T>;
		myTerminalControlSlider.Writer = ChannelSliderWriter<T>;
		float controlValue = (float)m_componentDefinition.ChannelMinValue / (float)m_componentDefinition.ChannelMaxValue;
		myTerminalControlSlider.EnableActions(controlValue);
		MyTerminalControlFactory.AddControl(myTerminalControlSlider);
		// The channel this action applies is stored as parameter 0 and is chosen through the
		// dialogs in RequestChannelArgumentAndTitle.
		MyTerminalAction<T> myTerminalAction = new MyTerminalAction<T>("SetChannelValue", MyTexts.Get(MySpaceTexts.SignalChannel_SetChannel_Action), OnSetChannelApplied, null, MyTerminalActionIcons.SET_CHANNEL);
		// The range is copied into locals for the dialog lambdas, while the default is still read
		// from the definition each time a dialog opens.
		int min = m_componentDefinition.ChannelMinValue;
		int max = m_componentDefinition.ChannelMaxValue;
		myTerminalAction.DoUserParameterRequestWithItem = delegate(IUserCustomizableTerminalAction item, Action<bool> action)
		{
			RequestChannelArgumentAndTitle(item, action, min, max, m_componentDefinition.ChannelDefault, "Set {0}");
		};
		// Reserves the single parameter slot that the dialog overwrites at index 0 once the player
		// confirms.
		myTerminalAction.ParameterDefinitions.Add(TerminalActionParameter.Get(string.Empty));
		MyTerminalControlFactory.AddAction(myTerminalAction);
		// Same dialog flow as above, but applying this action also makes the block's signal sender
		// transmit.
		MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetChannelValue_SendSignal", MyTexts.Get(MySpaceTexts.SignalChannel_SetChannelAndSend_Action), OnSetAndSendApplied, null, MyTerminalActionIcons.SET_CHANNEL_SEND_SIGNAL)
		{
			DoUserParameterRequestWithItem = delegate(IUserCustomizableTerminalAction item, Action<bool> action)
			{
				RequestChannelArgumentAndTitle(item, action, min, max, m_componentDefinition.ChannelDefault, "Send {0}");
			},
			ParameterDefinitions = 
			{
				TerminalActionParameter.Get(string.Empty)
			}
		});
	}

	private static void ChannelSliderWriter<T>(T containerBlock, StringBuilder to) where T : MyTerminalBlock
	{
		if (((MyEntity)containerBlock).Components.TryGet<MySignalChannelEntityComponent>(out var component))
		{
			to.Append(component.m_channel.Value);
		}
	}

	private static float ChannelGetter<T>(T containerBlock) where T : MyTerminalBlock
	{
		if (((MyEntity)containerBlock).Components.TryGet<MySignalChannelEntityComponent>(out var component))
		{
			return component.m_channel.Value;
		}
		// Returned when the block has no channel component.
		return -1f;
	}

	/// <summary>
	/// Takes a float because slider values are floats. With a range of 0 to 100, 42.7 is rounded
	/// and stored as 43, while 150 or -1 is ignored without any error.
	/// </summary>
	private void ValidateAndSet(float input)
	{
		if (input <= (float)m_componentDefinition.ChannelMaxValue && input >= (float)m_componentDefinition.ChannelMinValue)
		{
			m_channel.Value = MathHelper.RoundToInt(input);
		}
	}

	private static void ChannelSetter<T>(T containerBlock, float value) where T : IMyEntity
	{
		if (containerBlock.Components.TryGet<MySignalChannelEntityComponent>(out var component))
		{
			component.ValidateAndSet(value);
		}
	}

	private static void OnSetChannelApplied<T>(T containerBlock, ListReader<TerminalActionParameter> parameters) where T : MyTerminalBlock
	{
		TerminalActionParameter terminalActionParameter = parameters.FirstOrDefault();
		// Only 32- or 64-bit integer parameters are applied; an empty or differently typed
		// parameter does nothing.
		if (!terminalActionParameter.IsEmpty && (terminalActionParameter.TypeCode == TypeCode.Int32 || terminalActionParameter.TypeCode == TypeCode.Int64))
		{
			ChannelSetter(containerBlock, Convert.ToInt32(terminalActionParameter.Value));
		}
	}

	private static void OnSetAndSendApplied<T>(T containerBlock, ListReader<TerminalActionParameter> parameters) where T : MyTerminalBlock
	{
		TerminalActionParameter terminalActionParameter = parameters.FirstOrDefault();
		if (terminalActionParameter.IsEmpty || (terminalActionParameter.TypeCode != TypeCode.Int32 && terminalActionParameter.TypeCode != TypeCode.Int64))
		{
			return;
		}
		// Only the server sets the channel and sends directly; a client forwards the value
		// instead.
		if (Sync.IsServer)
		{
			// The channel is set before SendSignal, so the signal goes out after the change.
			ChannelSetter(containerBlock, Convert.ToInt32(terminalActionParameter.Value));
			if (((MyEntity)containerBlock).Components.TryGet<IMySignalSenderEntityComponent>(out var component))
			{
				component.SendSignal();
			}
		}
		else if (((MyEntity)containerBlock).Components.TryGet<MySignalChannelEntityComponent>(out var component2))
		{
			// The server then runs OnSetAndSendServer on this same component with the requested
			// channel.
			MyMultiplayer.RaiseEvent(component2, (MySignalChannelEntityComponent x) => x.OnSetAndSendServer, Convert.ToInt32(terminalActionParameter.Value));
		}
	}

	/// <summary>
	/// Before running this, the server checks that the caller has access to and ownership of the
	/// block.
	/// </summary>
	[Event(null, 404)]
	[Reliable]
	[Server(ValidationType.Access | ValidationType.Ownership)]
	private void OnSetAndSendServer(int forcedChannel)
	{
		// This is still range-checked, so an out-of-range forced channel keeps the old value while
		// the signal is still sent.
		ChannelSetter(base.Entity, forcedChannel);
		if (base.Entity.Components.TryGet<IMySignalSenderEntityComponent>(out var component))
		{
			component.SendSignal();
		}
	}

	/// <summary>
	/// Opens two chained dialogs: an amount dialog bounded by min and max, then a label dialog.
	/// Only when both are confirmed is the value written to parameter 0 and the label set as the
	/// icon title, followed by callback(true). Cancelling either dialog reports false.
	/// </summary>
	private static void RequestChannelArgumentAndTitle(IUserCustomizableTerminalAction block, Action<bool> callback, int min, int max, int defaultVal, string pattern)
	{
		MyGuiScreenDialogAmount myGuiScreenDialogAmount = new MyGuiScreenDialogAmount(min, max, MySpaceTexts.SignalChannel_SetChannel_Action, 3, writeAsInteger: true, defaultVal, MySandboxGame.Config.UIBkOpacity, MySandboxGame.Config.UIOpacity);
		myGuiScreenDialogAmount.OnConfirmed += delegate(float argument)
		{
			// The amount is rounded, so 12.6 becomes 13, and with the pattern "Send {0}" the label
			// dialog is given "Send 13".
			TerminalActionParameter capturedValue = TerminalActionParameter.Get(MathHelper.RoundToInt(argument));
			MyGuiScreenDialogText myGuiScreenDialogText = new MyGuiScreenDialogText(string.Format(pattern, capturedValue.Value), MySpaceTexts.SetValue_Action_SetLabel, false, MyToolbarItemActions.TOOLBAR_LABEL_MAX_CHARS);
			myGuiScreenDialogText.OnCancelled += delegate
			{
				callback(obj: false);
			};
			myGuiScreenDialogText.OnConfirmed += delegate(string arg)
			{
				block.Parameters[0] = capturedValue;
				block.SetCustomIconTitle(arg);
				callback(obj: true);
			};
			MyGuiSandbox.AddScreen(myGuiScreenDialogText);
		};
		myGuiScreenDialogAmount.OnCancelled += delegate
		{
			callback(obj: false);
		};
		MyGuiSandbox.AddScreen(myGuiScreenDialogAmount);
	}
}
