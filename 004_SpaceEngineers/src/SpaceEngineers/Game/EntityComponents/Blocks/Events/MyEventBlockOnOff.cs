/*
 * Event controller component that follows the on/off state of the functional blocks passed to
 * AddBlocks. It gives a generic boolean event helper the block itself as key, its Enabled flag as
 * a nullable value, a localized ON/OFF string for that value, and hooks on EnabledChanged. On the
 * server the helper's DetailedInfoChanged is sent on to clients: a full broadcast after a trigger,
 * otherwise through BroadcastTerminalInfo. Clients then rebuild the controller's detailed info.
 * Threshold and condition selection are reported unused; only the block list is.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using Sandbox;
using Sandbox.Engine.Multiplayer;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;

#nullable disable
namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
  [MyComponentType(typeof (MyEventBlockOnOff))]
  [MyEntityDependencyType(typeof (IMyEventControllerBlock))]
  [MyComponentBuilder(typeof (MyObjectBuilder_EventBlockOnOff), true)]
  public class MyEventBlockOnOff : 
    MyEventProxyEntityComponent,
    IMyEventComponentWithGui,
    IMyEventControllerEntityComponent
  {
    /// <summary>
    /// Tracks the listed blocks and their last known state. It is built only in Init, so all other
    /// calls depend on Init having run.
    /// </summary>
    private MyEventControllerGenericBooleanEvent<IMyFunctionalBlock> m_eventGeneric;
    /// <summary>
    /// Null when Init received another definition type; UniqueSelectionId then stays 0.
    /// </summary>
    private MyEventBlockOnOffDefinition m_componentDefinition;

    public MyStringId EventDisplayName => MySpaceTexts.DisplayName_MyEventBlockOnOff;

    public override string ComponentTypeDebugString => nameof (MyEventBlockOnOff);

    /// <summary>
    /// On/off is a plain boolean, so the GUI shows neither threshold nor condition choice.
    /// </summary>
    public bool IsThresholdUsed => false;

    public bool IsBlocksListUsed => true;

    public bool IsConditionSelectionUsed => false;

    public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_OnOFf_Yes);

    public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_OnOFf_No);

    public long UniqueSelectionId { get; private set; }

    public bool IsSelected { get; set; }

    public override void Init(MyComponentDefinitionBase definition)
    {
      base.Init(definition);
      this.m_componentDefinition = definition as MyEventBlockOnOffDefinition;
      if (this.m_componentDefinition != null)
        this.UniqueSelectionId = this.m_componentDefinition.UniqueSelectionId;
      // The helper is built even when the definition cast failed.
      this.m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyFunctionalBlock>()
      {
        GetTriggerStateKey = new Func<IMyTerminalBlock, IMyFunctionalBlock>(this.GetTriggerStateKey),
        GetTriggerStateValue = new Func<IMyFunctionalBlock, bool?>(this.GetTriggerStateValue),
        GetTriggerStateValueString = new Func<bool?, string>(this.GetTriggerStateValueString),
        SubscribeBlockEvent = new Action<IMyTerminalBlock>(this.SubscribeBlockEvent),
        UnsubscribeBlockEvent = new Action<IMyTerminalBlock>(this.UnsubscribeBlockEvent),
        EventName = this.EventDisplayName
      };
      // Only the server forwards info changes, so clients never raise the network events.
      if (!Sync.IsServer)
        return;
      this.m_eventGeneric.DetailedInfoChanged += new Action<int, long, bool?, bool>(this.OnDetailedInfoChanged);
    }

    private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
    {
      if (!(this.Entity is IMyTerminalBlock))
        return;
      // A trigger reaches all clients through Broadcast. A plain state change uses the
      // BroadcastTerminalInfo route.
      if (triggered)
      {
        MyMultiplayer.RaiseEvent<MyEventBlockOnOff, int, long, bool?>(this, (Func<MyEventBlockOnOff, Action<int, long, bool?>>) (x => new Action<int, long, bool?>(x.UpdateDetailedInfoAllBroadcast)), slot, entityId, value);
      }
      else
      {
        MyMultiplayer.RaiseEvent<MyEventBlockOnOff, int, long, bool?>(this, (Func<MyEventBlockOnOff, Action<int, long, bool?>>) (x => new Action<int, long, bool?>(x.UpdateDetailedInfoLimitedBroadcast)), slot, entityId, value);
      }
    }

    [Reliable]
    [ServerInvoked]
    [BroadcastTerminalInfo]
    private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value) => this.UpdateDetailedInfo(slot, entityId, value);

    [Reliable]
    [ServerInvoked]
    [Broadcast]
    private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value) => this.UpdateDetailedInfo(slot, entityId, value);

    private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
    {
      // A dedicated server has no UI to update.
      if (Sync.IsDedicated)
        return;
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyTerminalBlock entity;
      if (!((entity = entity1 as IMyTerminalBlock) != null))
        return;
      VRage.ModAPI.IMyEntity entity2 = this.Entity;
      IMyEventControllerBlock controllerBlock;
      if (!((controllerBlock = entity2 as IMyEventControllerBlock) != null))
        return;
      entity.ClearDetailedInfo();
      // Unlike the integrity event, no lower-or-equal flag is passed; only the controller's
      // threshold goes to the helper.
      this.m_eventGeneric.UpdateDetailedInfo(entity.GetDetailedInfo(), controllerBlock.Threshold, slot, entityId, value);
      entity.SetDetailedInfoDirty();
    }

    /// <summary>
    /// Returns null for a block that is not functional; IsBlockValidForList rejects the same
    /// blocks.
    /// </summary>
    private IMyFunctionalBlock GetTriggerStateKey(IMyTerminalBlock block) => block as IMyFunctionalBlock;

    /// <summary>
    /// Always wraps a value. The null case is handled by GetTriggerStateValueString, which turns it
    /// into an empty string.
    /// </summary>
    private bool? GetTriggerStateValue(IMyFunctionalBlock block) => new bool?(block.Enabled);

    /// <summary>
    /// true maps to the localized ON text, false to OFF, and null to an empty string.
    /// </summary>
    private string GetTriggerStateValueString(bool? stateValue) => stateValue.HasValue ? MyTexts.GetString(stateValue.Value ? MySpaceTexts.ON : MySpaceTexts.OFF) : string.Empty;

    private void SubscribeBlockEvent(IMyTerminalBlock block)
    {
      // Non-functional blocks have no EnabledChanged event, so they are skipped without error.
      IMyFunctionalBlock myFunctionalBlock = block as IMyFunctionalBlock;
      if (myFunctionalBlock == null)
        return;
      myFunctionalBlock.EnabledChanged += new Action<IMyTerminalBlock>(this.Block_EnabledChanged);
    }

    /// <summary>
    /// Sends the block's current Enabled flag as the new state. The helper gets no previous value
    /// from this handler.
    /// </summary>
    private void Block_EnabledChanged(IMyTerminalBlock termBlock)
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock controllerBlock;
      if (!((controllerBlock = entity1 as IMyEventControllerBlock) != null))
        return;
      IMyFunctionalBlock block;
      if (!((block = termBlock as IMyFunctionalBlock) != null))
        return;
      this.m_eventGeneric.RaiseEvent(block, controllerBlock, new bool?(block.Enabled));
    }

    /// <summary>
    /// Mirrors SubscribeBlockEvent; the new delegate matches the one added there because delegates
    /// compare by target and method.
    /// </summary>
    private void UnsubscribeBlockEvent(IMyTerminalBlock block)
    {
      IMyFunctionalBlock myFunctionalBlock = block as IMyFunctionalBlock;
      if (myFunctionalBlock == null)
        return;
      myFunctionalBlock.EnabledChanged -= new Action<IMyTerminalBlock>(this.Block_EnabledChanged);
    }

    public bool IsBlockValidForList(IMyTerminalBlock block) => block is IMyFunctionalBlock;

    /// <summary>
    /// Unlike the integrity event, the helper receives the owning entity and no threshold or
    /// condition.
    /// </summary>
    public void AddBlocks(List<IMyTerminalBlock> blocks) => this.m_eventGeneric.AddBlocks(this.Entity, blocks);

    public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks) => this.m_eventGeneric.RemoveBlocks(blocks);

    public void NotifyValuesChanged()
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock controllerBlock;
      if (!((controllerBlock = entity1 as IMyEventControllerBlock) != null))
        return;
      // Only the controller is passed on, because this event has no threshold to compare against.
      this.m_eventGeneric.NotifyValuesChanged(controllerBlock);
    }

    public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
    {
    }
  }
}
