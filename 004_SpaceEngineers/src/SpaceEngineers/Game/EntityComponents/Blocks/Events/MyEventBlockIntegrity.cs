/*
 * Event controller component that watches the integrity ratio of the blocks passed to AddBlocks
 * and compares it with the controller's threshold and lower-or-equal setting. The tracking and
 * threshold logic live in a generic helper built in Init. This class supplies the helper's key (a
 * block's component stack), its value (the stack's IntegrityRatio), and how to hook and unhook
 * IntegrityChanged. On the server, the helper's DetailedInfoChanged is sent on to clients, which
 * rebuild the controller's detailed info from the slot, entity id and value they receive.
 */
using System;
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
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
  [MyComponentType(typeof (MyEventBlockIntegrity))]
  [MyEntityDependencyType(typeof (IMyEventControllerBlock))]
  [MyComponentBuilder(typeof (MyObjectBuilder_EventBlockIntegrity), true)]
  public class MyEventBlockIntegrity : 
    MyEventProxyEntityComponent,
    IMyEventComponentWithGui,
    IMyEventControllerEntityComponent
  {
    /// <summary>
    /// Holds the watched blocks and the trigger logic. It is created only in Init, so every method
    /// that uses it must run after Init.
    /// </summary>
    private MyEventControllerGenericEvent<IMyComponentStack> m_eventGeneric;

    public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventBlockIntegrity;

    public override string ComponentTypeDebugString => nameof (MyEventBlockIntegrity);

    /// <summary>
    /// All three GUI options are reported in use: threshold, block list and condition selection.
    /// </summary>
    public bool IsThresholdUsed => true;

    public bool IsBlocksListUsed => true;

    public bool IsConditionSelectionUsed => true;

    public string YesNoToolbarYesDescription { get; }

    public string YesNoToolbarNoDescription { get; }

    public long UniqueSelectionId { get; private set; }

    public bool IsSelected { get; set; }

    public MyEventBlockIntegrity()
    {
    }

    public override void Init(MyComponentDefinitionBase definition)
    {
      base.Init(definition);
      MyEventBlockIntegrityDefinition integrityDefinition = definition as MyEventBlockIntegrityDefinition;
      if (integrityDefinition != null)
        this.UniqueSelectionId = integrityDefinition.UniqueSelectionId;
      // The helper is built even when the definition has another type, so the component still
      // works with UniqueSelectionId left at 0.
      this.m_eventGeneric = new MyEventControllerGenericEvent<IMyComponentStack>()
      {
        GetTriggerStateKey = new Func<IMyTerminalBlock, IMyComponentStack>(this.GetTriggerStateKey),
        GetTriggerStateValue = new Func<IMyComponentStack, float>(this.GetTriggerStateValue),
        SubscribeBlockEvent = new Action<IMyTerminalBlock>(this.SubscribeBlockEvent),
        UnsubscribeBlockEvent = new Action<IMyTerminalBlock>(this.UnsubscribeBlockEvent),
        EventName = this.EventDisplayName
      };
      // Only the server listens for info changes, so only the server raises the network events
      // below.
      if (!Sync.IsServer)
        return;
      this.m_eventGeneric.DetailedInfoChanged += new Action<int, long, float, bool>(this.OnDetailedInfoChanged);
    }

    private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
    {
      if (!(this.Entity is IMyTerminalBlock))
        return;
      // A trigger goes out with the Broadcast attribute, and a plain value change goes out with
      // BroadcastTerminalInfo. Both routes end in the same UpdateDetailedInfo.
      if (triggered)
      {
        MyMultiplayer.RaiseEvent<MyEventBlockIntegrity, int, long, float>(this, (Func<MyEventBlockIntegrity, Action<int, long, float>>) (x => new Action<int, long, float>(x.UpdateDetailedInfoAllBroadcast)), slot, entityId, value);
      }
      else
      {
        MyMultiplayer.RaiseEvent<MyEventBlockIntegrity, int, long, float>(this, (Func<MyEventBlockIntegrity, Action<int, long, float>>) (x => new Action<int, long, float>(x.UpdateDetailedInfoLimitedBroadcast)), slot, entityId, value);
      }
    }

    [Reliable]
    [ServerInvoked]
    [BroadcastTerminalInfo]
    private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value) => this.UpdateDetailedInfo(slot, entityId, value);

    [Reliable]
    [ServerInvoked]
    [Broadcast]
    private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value) => this.UpdateDetailedInfo(slot, entityId, value);

    private void UpdateDetailedInfo(int slot, long entityId, float value)
    {
      // A dedicated server has no UI, so it skips the text rebuild.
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
      // The threshold and the lower-or-equal flag are not sent in the event; each client reads
      // them from its own copy of the controller.
      this.m_eventGeneric.UpdateDetailedInfo(entity.GetDetailedInfo(), controllerBlock.Threshold, slot, entityId, value, controllerBlock.IsLowerOrEqualCondition);
      entity.SetDetailedInfoDirty();
    }

    /// <summary>
    /// The component stack is the per-block key the helper tracks and then hands back to
    /// GetTriggerStateValue.
    /// </summary>
    private IMyComponentStack GetTriggerStateKey(IMyTerminalBlock block) => block.SlimBlock.ComponentStack;

    /// <summary>
    /// The ratio is the value that the helper compares with the controller's threshold.
    /// </summary>
    private float GetTriggerStateValue(IMyComponentStack stack) => stack.IntegrityRatio;

    /// <summary>
    /// The helper calls this for each listed block. The unsubscribe below builds a new delegate,
    /// which still removes this one because delegates compare equal by target and method.
    /// </summary>
    private void SubscribeBlockEvent(IMyTerminalBlock block) => block.SlimBlock.ComponentStack.IntegrityChanged += new Action<IMyComponentStack, float, float>(this.OnIntegrityChanged);

    private void UnsubscribeBlockEvent(IMyTerminalBlock block) => block.SlimBlock.ComponentStack.IntegrityChanged -= new Action<IMyComponentStack, float, float>(this.OnIntegrityChanged);

    public void AddBlocks(List<IMyTerminalBlock> blocks)
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock controllerBlock;
      if (!((controllerBlock = entity1 as IMyEventControllerBlock) != null))
        return;
      // The threshold and condition in effect when the blocks are added are passed in along with
      // them.
      this.m_eventGeneric.AddBlocks(blocks, controllerBlock.Threshold, controllerBlock.IsLowerOrEqualCondition);
    }

    private void OnIntegrityChanged(
      IMyComponentStack stack,
      float previousIntegrityRatio,
      float newIntegrityRatio)
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock controllerBlock;
      if (!((controllerBlock = entity1 as IMyEventControllerBlock) != null))
        return;
      // The helper receives both the old and new ratios plus the threshold, so it judges the
      // change itself and does not rely on the current value alone.
      this.m_eventGeneric.RaiseEvent(stack, controllerBlock, previousIntegrityRatio, newIntegrityRatio, controllerBlock.Threshold);
    }

    public void NotifyValuesChanged()
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock controllerBlock;
      if (!((controllerBlock = entity1 as IMyEventControllerBlock) != null))
        return;
      // The helper gets the controller and its current threshold whenever settings are reported
      // changed.
      this.m_eventGeneric.NotifyValuesChanged(controllerBlock, controllerBlock.Threshold);
    }

    public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks) => this.m_eventGeneric.RemoveBlocks(blocks);

    /// <summary>
    /// Every terminal block is accepted; GetTriggerStateKey then reads the component stack from its
    /// SlimBlock.
    /// </summary>
    public bool IsBlockValidForList(IMyTerminalBlock block) => true;

    public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
    {
    }
  }
}
