/*
 * Runs only on the server, firing the event controller's toolbar action slot 0 when a block is
 * added to the controller's own grid and slot 1 when one is removed. When the component is added
 * to its container it hooks the grid's add, remove and closing events, and whenever the controller
 * moves to another grid those hooks are moved to the new grid. After each trigger the server
 * raises a reliable broadcast, and clients use it to rewrite the controller's detailed info with
 * the event name, the added or removed wording and the output number. Nothing fires unless
 * IsSelected is true and the controller is working.
 */
using System;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using Sandbox;
using Sandbox.Engine.Multiplayer;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;

#nullable disable
namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
  [MyComponentType(typeof (MyEventBlockAddedRemoved))]
  [MyEntityDependencyType(typeof (IMyEventControllerBlock))]
  [MyComponentBuilder(typeof (MyObjectBuilder_EventBlockAddedRemoved), true)]
  public class MyEventBlockAddedRemoved : 
    MyEventProxyEntityComponent,
    IMyEventControllerEntityComponent
  {
    /// <summary>
    /// Toolbar slot indexes passed to TriggerAction. The info text shows them one-based, so slot 0
    /// appears as output 1 and slot 1 as output 2.
    /// </summary>
    private static readonly int ADDED_ACTION_SLOT = 0;
    private static readonly int REMOVED_ACTION_SLOT = 1;

    /// <summary>
    /// Null when Init received any other definition type, and UniqueSelectionId then keeps its
    /// default of 0.
    /// </summary>
    private MyEventBlockAddedRemovedDefinition m_componentDefinition;

    public override string ComponentTypeDebugString => nameof (MyEventBlockAddedRemoved);

    public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventBlockAddedRemoved;

    public long UniqueSelectionId { get; private set; }

    public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_BlockAddedRemoved_Yes);

    public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_BlockAddedRemoved_No);

    /// <summary>
    /// Gate read by both grid handlers: while it is false, every added or removed block is ignored.
    /// </summary>
    public bool IsSelected { get; set; }

    public override void Init(MyComponentDefinitionBase definition)
    {
      base.Init(definition);
      // The as cast yields null for a definition of another type, so the early return below leaves
      // UniqueSelectionId untouched instead of throwing.
      this.m_componentDefinition = definition as MyEventBlockAddedRemovedDefinition;
      if (this.m_componentDefinition == null)
        return;
      this.UniqueSelectionId = this.m_componentDefinition.UniqueSelectionId;
    }

    public override void OnAddedToContainer()
    {
      base.OnAddedToContainer();
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock entity;
      // Only an event controller block gets grid hooks; on any other entity the component stays
      // passive.
      if (!((entity = entity1 as IMyEventControllerBlock) != null))
        return;
      this.SubscribeEvents(entity);
    }

    private void SubscribeEvents(IMyEventControllerBlock block)
    {
      // Clients never subscribe, so triggering and the info broadcast start only on the server;
      // UnsubscribeEvents has the same check, so the two stay paired.
      if (!Sync.IsServer)
        return;
      // Hooked before the null-grid check, so a controller that has no grid yet is still re-hooked
      // through OnCubeGridChanged once it gets one.
      block.CubeGridChanged += new Action<IMyCubeGrid>(this.OnCubeGridChanged);
      IMyCubeGrid cubeGrid = block.CubeGrid;
      if (cubeGrid == null)
        return;
      cubeGrid.OnBlockAdded += new Action<IMySlimBlock>(this.OnBlockAdded);
      cubeGrid.OnBlockRemoved += new Action<IMySlimBlock>(this.OnBlockRemoved);
      // The closing hook removes these grid handlers when the grid closes.
      cubeGrid.OnClosing += new Action<VRage.ModAPI.IMyEntity>(this.OnGridClosing);
    }

    private void OnCubeGridChanged(IMyCubeGrid oldGrid)
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock entity;
      if (!((entity = entity1 as IMyEventControllerBlock) != null))
        return;
      // The old grid is passed explicitly because by now the controller reports its new grid;
      // unhooking through the current grid would leave the handlers attached to the old one.
      this.UnsubscribeEvents(entity, oldGrid);
      this.SubscribeEvents(entity);
    }

    public override void OnBeforeRemovedFromContainer()
    {
      base.OnBeforeRemovedFromContainer();
      // Unhooks from whichever grid the controller is on at this moment.
      this.UnsubscribeGridEvents();
    }

    private void OnGridClosing(VRage.ModAPI.IMyEntity obj) => this.UnsubscribeGridEvents();

    private void UnsubscribeGridEvents()
    {
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyEventControllerBlock entity;
      if (!((entity = entity1 as IMyEventControllerBlock) != null))
        return;
      this.UnsubscribeEvents(entity, entity.CubeGrid);
    }

    private void UnsubscribeEvents(IMyEventControllerBlock block, IMyCubeGrid cubeGrid)
    {
      if (!Sync.IsServer)
        return;
      // Removing a newly created delegate works because delegates compare equal by target and
      // method.
      block.CubeGridChanged -= new Action<IMyCubeGrid>(this.OnCubeGridChanged);
      if (cubeGrid == null)
        return;
      cubeGrid.OnBlockAdded -= new Action<IMySlimBlock>(this.OnBlockAdded);
      cubeGrid.OnBlockRemoved -= new Action<IMySlimBlock>(this.OnBlockRemoved);
      cubeGrid.OnClosing -= new Action<VRage.ModAPI.IMyEntity>(this.OnGridClosing);
    }

    private void OnBlockRemoved(IMySlimBlock block)
    {
      // Blocks moved by a grid split, or changed while the grid reports IsBlockTrasferInProgress,
      // are skipped, so only direct additions and removals count.
      if (!this.IsSelected || block.IsMovedBySplit || block.CubeGrid.IsBlockTrasferInProgress)
        return;
      IMyEventControllerBlock eventControllerBlock = this.Entity as IMyEventControllerBlock;
      IMyEventControllerBlock entity = eventControllerBlock;
      if (eventControllerBlock == null)
        return;
      IMyCubeGrid cubeGrid = entity.CubeGrid;
      IMyCubeGrid mySlimBlock = block.CubeGrid;
      // Blocks whose grid is not the controller's own are ignored, and so is every change while
      // the controller is not working.
      if (cubeGrid != mySlimBlock || !entity.IsWorking)
        return;
      entity.TriggerAction(MyEventBlockAddedRemoved.REMOVED_ACTION_SLOT);
      // The action runs on the server first; the false argument then tells every client to show
      // the removed wording and output 2.
      MyMultiplayer.RaiseEvent<MyEventBlockAddedRemoved, bool>(this, (Func<MyEventBlockAddedRemoved, Action<bool>>) (x => new Action<bool>(x.UpdateDetailedInfo)), false);
    }

    private void OnBlockAdded(IMySlimBlock block)
    {
      if (!this.IsSelected || block.IsMovedBySplit || block.CubeGrid.IsBlockTrasferInProgress)
        return;
      IMyEventControllerBlock eventControllerBlock = this.Entity as IMyEventControllerBlock;
      IMyEventControllerBlock entity = eventControllerBlock;
      if (eventControllerBlock == null)
        return;
      IMyCubeGrid cubeGrid = entity.CubeGrid;
      IMyCubeGrid mySlimBlock = block.CubeGrid;
      if (cubeGrid != mySlimBlock || !entity.IsWorking)
        return;
      entity.TriggerAction(MyEventBlockAddedRemoved.ADDED_ACTION_SLOT);
      // The true argument selects the added wording and output 1 on clients.
      MyMultiplayer.RaiseEvent<MyEventBlockAddedRemoved, bool>(this, (Func<MyEventBlockAddedRemoved, Action<bool>>) (x => new Action<bool>(x.UpdateDetailedInfo)), true);
    }

    /// <summary>
    /// Raised by the server and run on each receiving client. The flag picks the added (true) or
    /// removed (false) text.
    /// </summary>
    [Reliable]
    [ServerInvoked]
    [Broadcast]
    private void UpdateDetailedInfo(bool value)
    {
      // A dedicated server has no UI to show the text, so it skips rebuilding it.
      if (Sync.IsDedicated)
        return;
      VRage.ModAPI.IMyEntity entity1 = this.Entity;
      IMyTerminalBlock entity;
      if (!((entity = entity1 as IMyTerminalBlock) != null) || !(this.Entity is IMyEventControllerBlock))
        return;
      // Clear, append, then mark dirty, so the terminal redraws from the new text alone.
      entity.ClearDetailedInfo();
      this.UpdateDetailedInfo(entity.GetDetailedInfo(), value);
      entity.SetDetailedInfoDirty();
    }

    /// <summary>
    /// Appends three lines: the event name, the added or removed wording, and the output number.
    /// For example, value true gives num = 0 and prints output 1, while false gives num = 1 and
    /// prints output 2.
    /// </summary>
    private void UpdateDetailedInfo(StringBuilder info, bool value)
    {
      string str1 = MyTexts.GetString(this.EventDisplayName);
      MyTexts.AppendFormat(info, MySpaceTexts.EventInfo, (object) str1);
      info.AppendLine();
      string str2 = value ? MyTexts.GetString(MySpaceTexts.EventBlockValueAdded) : MyTexts.GetString(MySpaceTexts.EventBlockValueRemoved);
      MyTexts.AppendFormat(info, MySpaceTexts.EventAddedRemoveInputInfo, (object) str2);
      info.AppendLine();
      int num = value ? MyEventBlockAddedRemoved.ADDED_ACTION_SLOT : MyEventBlockAddedRemoved.REMOVED_ACTION_SLOT;
      MyTexts.AppendFormat(info, MySpaceTexts.EventOutputInfo, (object) (num + 1));
    }

    public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
    {
    }
  }
}
