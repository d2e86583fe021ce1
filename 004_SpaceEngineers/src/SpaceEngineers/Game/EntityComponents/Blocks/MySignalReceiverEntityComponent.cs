/*
 * Lets a block react to signals and run the actions stored on its own toolbar. Receive checks that
 * the block is working and that the channel matches the block's channel provider. It then filters
 * the sender by their relation to the block owner, and on success runs every toolbar slot at most
 * once per gameplay frame. The relation filter is a two-way synced value, and the toolbar is
 * rebuilt in OnAddedToContainer from whatever builder Deserialize stored, so saved state only
 * comes back if Deserialize runs first. Toolbar edits go out as a server-validated broadcast
 * event, and static terminal controls shared by all receivers edit the filter and open the toolbar
 * editor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Engine.Multiplayer;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Game;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Interfaces.Terminal;
using Sandbox.ModAPI.Ingame;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using IMyCubeBlock = VRage.Game.ModAPI.IMyCubeBlock;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Signal receiver's component
    /// </summary>
    [MyComponentType(typeof(MySignalReceiverEntityComponent), typeof(IMySignalReceiverEntityComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SignalReceiverEntityComponent), true)]
    public class MySignalReceiverEntityComponent : MyEventProxyEntityComponent, IMyTerminalControlsProviderComponent, IMySignalReceiverEntityComponent
    {
        /// Terminal action toolbar
        public MyToolbar Toolbar { get; set; }
        /// <summary>
        /// Set in OnAddedToContainer from Entity; Receive and TriggerAllActions read it as the
        /// block the signal acts on.
        /// </summary>
        public IMyCubeBlock ContainerBlock;
        private MySignalReceiverEntityComponentDefinition m_componentDefinition;
        /// <summary>
        /// Held from Deserialize until OnAddedToContainer reads the saved filter and toolbar from
        /// it; null means defaults are used.
        /// </summary>
        private MyObjectBuilder_SignalReceiverEntityComponent m_deserializeBuilder;
        /// <summary>
        /// Static, so it is shared by every receiver; the terminal button adds to it and it is
        /// emptied when the toolbar configuration screen closes.
        /// </summary>
        private static List<MyToolbar> m_openedToolbars = null;
        /// <summary>
        /// True while a configuration screen opened by the button is up; Toolbar_ItemChanged clears
        /// it while copying so that changes raised by those copies do not start another round of
        /// copying.
        /// </summary>
        private static bool m_shouldSetOtherToolbars = false;
        /// <summary>
        /// True only while SendToolbarItemChanged applies a networked change, so
        /// Toolbar_ItemChanged does not send that change out again.
        /// </summary>
        private bool m_syncing = false;
        /// <summary>
        /// Which senders may trigger the block (Owner, Factions or Everyone); edits from either
        /// side are synced.
        /// </summary>
        readonly Sync<MyTransponderRelationFilter, SyncDirection.BothWays> m_receiveFrom;

        public override string ComponentTypeDebugString
        {
            get { return "MySignalReceiverEntityComponent"; }
        }

        public int TerminalControlCreationPriority
        {
            get { return 0; }
        }

        public override void Init(MyComponentDefinitionBase definition)
        {   
            base.Init(definition);
            m_componentDefinition = definition as MySignalReceiverEntityComponentDefinition;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            ContainerBlock = Entity as IMyCubeBlock;
            
            // Without a saved builder the filter starts at Factions, the same default
            // GetterDelegate reports for blocks lacking the component.
            m_receiveFrom.Value = m_deserializeBuilder != null ?
                m_deserializeBuilder.RelationFilter : MyTransponderRelationFilter.Factions;

            Toolbar = new MyToolbar(MyToolbarType.ButtonPanel, 9, 10);
            // Subscribing only after Init means any item changes raised while saved items load
            // never reach Toolbar_ItemChanged and are not sent over the network.
            Toolbar.Init(m_deserializeBuilder?.Toolbar, Entity as MyEntity);
            Toolbar.ItemChanged += Toolbar_ItemChanged;
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            // Relies on the base producing the receiver builder type registered by the
            // MyComponentBuilder attribute; the filter and toolbar are then written onto it.
            var ob = base.Serialize(copy) as MyObjectBuilder_SignalReceiverEntityComponent;

            ob.RelationFilter = m_receiveFrom.Value;
            ob.Toolbar = Toolbar.GetObjectBuilder();

            return ob;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);

            // Only stored here; the values are applied later in OnAddedToContainer, and a builder
            // of another type leaves this null.
            m_deserializeBuilder = builder as MyObjectBuilder_SignalReceiverEntityComponent;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        #region IMySignalReceiverEntityComponent
        MyTransponderRelationFilter IMySignalReceiverEntityComponent.AllowSignalsFrom
        {
            get { return m_receiveFrom.Value; }
            set { m_receiveFrom.Value = value; }
        }
        public event Action<int> SignalReceived;
        public event Action<int> TriggeredBySignal;

        private int m_lastActivationFrameStamp = 0;

        /// <summary>
        /// Receive signal
        /// </summary>
        /// <param name="signalSenderOwnerPlayerId">Signal sender's owner</param>
        /// <param name="incomingChannelId">Signal channel</param>
        /// <returns>Whether signal receiver's activation conditions were met</returns>
        public bool Receive(long signalSenderOwnerPlayerId, int incomingChannelId)
        {
            // A block that is not working rejects the signal before even SignalReceived is raised.
            if (!ContainerBlock.IsWorking)
                return false;

            // Raised for any signal reaching a working block, whether or not the channel and
            // relation checks pass.
            SignalReceived.InvokeIfNotNull(incomingChannelId);

            IMySignalChannelProvider signalChannelProvider;
            // A block without a channel provider component never accepts a signal.
            if (ContainerBlock.Components.TryGet(out signalChannelProvider))
            {
                int channelId = signalChannelProvider.Channel;
                if (incomingChannelId != channelId)
                    return false;

                bool activate = false;
                // Example: with the filter at Factions, a sender whose relation is FactionShare
                // activates the block; with the filter at Owner the same sender does not, and only
                // the Owner relation passes.
                if (m_receiveFrom.Value == MyTransponderRelationFilter.Everyone)
                    activate = true;
                else
                {
                    var relation = ContainerBlock.GetUserRelationToOwner(signalSenderOwnerPlayerId, MyRelationsBetweenPlayerAndBlock.NoOwnership);

                    if (relation == MyRelationsBetweenPlayerAndBlock.Owner)
                        activate = true;
                    else if (relation == MyRelationsBetweenPlayerAndBlock.FactionShare &&
                        m_receiveFrom.Value == MyTransponderRelationFilter.Factions)
                        activate = true;
                }

                if (activate)
                {
                    // TriggerBySignal may skip the actions if they already ran this frame, yet the
                    // event still fires and true is still returned.
                    TriggerBySignal();
                    TriggeredBySignal.InvokeIfNotNull(incomingChannelId);
                }

                return activate;
            }

            return false;
        }
        #endregion

        #region MyTerminalControlBlock

        /// <summary>
        /// The factory guard limits registration to once per component type; every delegate looks
        /// the component up on the block it is given, so one set of controls serves all receivers.
        /// </summary>
        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            // Guard against creating these controls multiple times
            if (MyTerminalControlFactory.AreControlsCreated<MySignalReceiverEntityComponent>())
                return;

            // Combobox keys are the filter enum values cast to long, and SetterDelegate casts them
            // back.
            var toolbarControl = new MyTerminalControlCombobox<T>("ReceiveFrom", MySpaceTexts.SignalReceiver_RelationFilter_Title, MySpaceTexts.Blank, false)
            {
                Setter = SetterDelegate<T>,
                Getter = GetterDelegate<T>,
                ComboBoxContent = FillRestrictionDropdown,
                DynamicTooltipGetter = GetTooltip<T>
            };
            MyTerminalControlFactory.AddControl(toolbarControl);


            MyTerminalControlFactory.AddAction<T>(new MyTerminalAction<T>(
                "SetFilter_Owner",
                MyTexts.Get(MySpaceTexts.SignalReceiver_SetRelationFilterAction_Owner),
                (block) => SetterDelegate(block, (long)MyTransponderRelationFilter.Owner),
                WriteRelationsFilterValue,
                MyTerminalActionIcons.ON));
            MyTerminalControlFactory.AddAction<T>(new MyTerminalAction<T>(
                "SetFilter_Faction",
                MyTexts.Get(MySpaceTexts.SignalReceiver_SetRelationFilterAction_Faction),
                (block) => SetterDelegate(block, (long)MyTransponderRelationFilter.Factions),
                WriteRelationsFilterValue,
                MyTerminalActionIcons.ON));
            MyTerminalControlFactory.AddAction<T>(new MyTerminalAction<T>(
                "SetFilter_Everyone",
                MyTexts.Get(MySpaceTexts.SignalReceiver_SetRelationFilterAction_Everyone),
                (block) => SetterDelegate(block, (long)MyTransponderRelationFilter.Everyone),
                WriteRelationsFilterValue,
                MyTerminalActionIcons.ON));

            // Created here because the button handler below adds to this list and its Closed
            // handler clears it.
            m_openedToolbars = new List<MyToolbar>();

            MyTerminalControlFactory.AddControl(new MyTerminalControlButton<T>("Open Action Toolbar", 
                MySpaceTexts.BlockPropertyTitle_SignalReceiverToolbarOpen, MySpaceTexts.BlockPropertyTitle_SignalReceiverToolbarOpen, (self) =>
                {
                    MySignalReceiverEntityComponent component;
                    if (self.Components.TryGet(out component))
                    {
                        // Added on every press, even while a screen is already open; the list is
                        // only emptied when the screen closes.
                        m_openedToolbars.Add(component.Toolbar);

                        // A new configuration screen opens only when none is open; otherwise the
                        // toolbar is merely added to the list.
                        if (MyGuiScreenToolbarConfigBase.Static == null)
                        {
                            m_shouldSetOtherToolbars = true;
                            MyToolbarComponent.CurrentToolbar = component.Toolbar;
                            MyGuiScreenBase screen =
                                MyGuiSandbox.CreateScreen(MyPerGameSettings
                                    .GUI
                                    .ToolbarConfigScreen,
                                0,
                                self,
                                null);
                        
                            // Automatic toolbar switching stays off while the screen is open and
                            // is turned back on in the Closed handler.
                            MyToolbarComponent.AutoUpdate = false;

                            screen.Closed += delegate
                            {
                                MyToolbarComponent.AutoUpdate = true;
                                m_openedToolbars.Clear();
                            };

                            MyGuiSandbox.AddScreen(screen);

                        }
                    }
                }));
        }

        private static long GetterDelegate<T>(T containerBlock) where T : MyTerminalBlock
        {
            MySignalReceiverEntityComponent component;
            if (containerBlock.Components.TryGet<MySignalReceiverEntityComponent>(out component))
            {
                return (long)component.m_receiveFrom.Value;
            }

            return (long)MyTransponderRelationFilter.Factions;
        }

        private static void SetterDelegate<T>(T containerBlock, long value) where T : MyTerminalBlock
        {
            MySignalReceiverEntityComponent component;
            if (containerBlock.Components.TryGet<MySignalReceiverEntityComponent>(out component))
            {
                // Writing the synced value is enough to spread the change to other machines.
                component.m_receiveFrom.Value = (MyTransponderRelationFilter) value;
            }
        }

        private static string GetTooltip<T>(T containerBlock) where T : MyTerminalBlock
        {
            MySignalReceiverEntityComponent component;
            if (containerBlock.Components.TryGet(out component))
            {
                switch (component.m_receiveFrom.Value)
                {
                    case MyTransponderRelationFilter.Owner: return MyTexts.GetString(MySpaceTexts.SignalReceiver_RelationFilterTooltip_Owner);
                    case MyTransponderRelationFilter.Factions: return MyTexts.GetString(MySpaceTexts.SignalReceiver_RelationFilterTooltip_Faction);
                    case MyTransponderRelationFilter.Everyone: return MyTexts.GetString(MySpaceTexts.SignalReceiver_RelationFilterTooltip_Everyone);
                }
            }

            // A missing component or an unknown filter value yields the blank text.
            return MyTexts.GetString(MySpaceTexts.Blank);
        }

        private static void WriteRelationsFilterValue<T>(T containerBlock, StringBuilder writeTo) where T : MyTerminalBlock
        {
            MySignalReceiverEntityComponent component;
            // If the component is missing or the value is unknown, nothing is appended.
            if (containerBlock.Components.TryGet(out component))
            {
                switch (component.m_receiveFrom.Value)
                {
                    case MyTransponderRelationFilter.Owner:
                        writeTo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.SignalReceiver_RelationFilter_Owner));
                        break;
                    case MyTransponderRelationFilter.Factions:
                        writeTo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.SignalReceiver_RelationFilter_Faction));
                        break;
                    case MyTransponderRelationFilter.Everyone:
                        writeTo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.SignalReceiver_RelationFilter_Everyone));
                        break;
                }
            }
        }

        private static void FillRestrictionDropdown(ICollection<MyTerminalControlComboBoxItem> items)
        {
            items.Add(new MyTerminalControlComboBoxItem() { Key = (long)MyTransponderRelationFilter.Owner, Value = MySpaceTexts.SignalReceiver_RelationFilter_Owner });
            items.Add(new MyTerminalControlComboBoxItem() { Key = (long)MyTransponderRelationFilter.Factions, Value = MySpaceTexts.SignalReceiver_RelationFilter_Faction });
            items.Add(new MyTerminalControlComboBoxItem() { Key = (long)MyTransponderRelationFilter.Everyone, Value = MySpaceTexts.SignalReceiver_RelationFilter_Everyone });
        }

        /// <summary>
        /// Runs on every local toolbar change; it forwards the change to the server and, while the
        /// configuration screen is open, mirrors it into the other opened toolbars.
        /// </summary>
        private void Toolbar_ItemChanged(MyToolbar self, MyToolbar.IndexArgs index, bool isGamepad)
        {
            if (m_syncing)
                return;

            // The slot is converted to its network form and sent to the server, which checks
            // access and ownership before broadcasting it.
            var sentItem = ToolbarItem.FromItem(self.GetItemAtIndex(index.ItemIndex));
            MyMultiplayer.RaiseEvent(this, x => x.SendToolbarItemChanged, sentItem, index.ItemIndex);

            if (m_shouldSetOtherToolbars)
            {
                m_shouldSetOtherToolbars = false;

                // Each opened toolbar other than the one that changed gets the same item at the
                // same index.
                foreach (var toolbar in m_openedToolbars)
                {
                    if (toolbar != self)
                        toolbar.SetItemAtIndex(index.ItemIndex, self.GetItemAtIndex(index.ItemIndex));
                }

                m_shouldSetOtherToolbars = true;
            }
        }

        /// <summary>
        /// Sync toolbar among clients.
        /// </summary>
        [Reliable, Server(ValidationType.Access | ValidationType.Ownership), Broadcast]
        private void SendToolbarItemChanged(ToolbarItem sentItem, int index)
        {
            m_syncing = true;
            MyToolbarItem item = null;
            // An EntityID of 0 leaves the item null, so the slot is cleared.
            if (sentItem.EntityID != 0)
                item = ToolbarItem.ToItem(sentItem);

            Toolbar.SetItemAtIndex(index, item);
            m_syncing = false;
        }

        /// <summary>
        /// Activate all Actions
        /// </summary>
        private void TriggerAllActions()
        {
            // Activates each slot index from 0 to ItemCount - 1, with the container block as the
            // activator.
            for (int i = 0; i < Toolbar.ItemCount; i++)
                Toolbar.ActivateItemFromBlock(i, ContainerBlock);
        }

        /// <summary>
        /// Activate all Actions that can be activated by a signal
        /// </summary>
        private void TriggerBySignal()
        {
            // A second accepted signal in the same gameplay frame does nothing; e.g. two senders
            // reaching the block on frame 500 run the actions once.
            if (m_lastActivationFrameStamp == MySession.Static.GameplayFrameCounter)
                return;

            m_lastActivationFrameStamp = MySession.Static.GameplayFrameCounter;
            TriggerAllActions();
        }
        #endregion
    }
}
