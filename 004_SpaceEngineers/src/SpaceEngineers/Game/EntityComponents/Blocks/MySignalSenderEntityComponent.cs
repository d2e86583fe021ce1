/*
 * Sends a signal from a block or character to every signal receiver reachable through antennas.
 * The terminal button raises a server event, and SendSignal then runs only on the server, only for
 * a working block and at most once per gameplay frame. It resolves the channel, collects receivers
 * from the grid groups of every reachable data receiver, and calls Receive on each with the
 * sender's owner id. Two reusable hash sets serve as scratch buffers and are cleared after each
 * send.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Game;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Utils;
using VRage.Network;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities.Character;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using IMyEntity = VRage.ModAPI.IMyEntity;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MySignalSenderEntityComponent), typeof(IMySignalSenderEntityComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SignalSenderEntityComponent), true)]
    public class MySignalSenderEntityComponent : MyEventProxyEntityComponent, IMyTerminalControlsProviderComponent, IMySignalSenderEntityComponent
    {
        private MySignalSenderEntityComponentDefinition m_componentDefinition;
        private MyObjectBuilder_SignalSenderEntityComponent m_deserializeBuilder;

        public override string ComponentTypeDebugString
        {
            get { return "MySignalSenderEntityComponent"; }
        }

        public int TerminalControlCreationPriority
        {
            get { return 0; }
        }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MySignalSenderEntityComponentDefinition;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var ob = base.Serialize(copy) as MyObjectBuilder_SignalSenderEntityComponent;

            return ob;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);

            m_deserializeBuilder = builder as MyObjectBuilder_SignalSenderEntityComponent;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        #region MyTerminalControlBlock

        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            // Guard against creating these controls multiple times
            if (MyTerminalControlFactory.AreControlsCreated<MySignalSenderEntityComponent>())
                return;

            // EnableAction also makes the button usable as a toolbar action with the send-signal
            // icon.
            var sendSignalButton = new MyTerminalControlButton<T>("SendSignal", MySpaceTexts.SignalSender_SendSignalButton_Title, MySpaceTexts.SignalSender_SendSignalButton_Tooltip, OnSendSignalButtonClick);
            sendSignalButton.EnableAction(icon: MyTerminalActionIcons.SEND_SIGNAL);
            MyTerminalControlFactory.AddControl(sendSignalButton);
        }

        /// <summary>
        /// Filled by the antenna system on each send and cleared at the end of it.
        /// </summary>
        private readonly HashSet<MyDataReceiver> m_remoteReceivers = new HashSet<MyDataReceiver>();

        // Mutual use field, each value will typically be consumed directly after assigning to it
        private readonly HashSet<IMySignalReceiverEntityComponent> m_peers = new HashSet<IMySignalReceiverEntityComponent>();
        /// <summary>
        /// Gameplay frame of the last send; SendSignal compares against it so only one send per
        /// frame goes through.
        /// </summary>
        private int m_lastActivationFrameStamp;

        public void SendSignal(int? channelId = null)
        {
            // Entities that are not cube blocks skip the working check; clients never send, since
            // the button routes through a server event.
            if (Sync.IsServer && (!(Entity is IMyCubeBlock) || ((IMyCubeBlock)Entity).IsWorking) && m_lastActivationFrameStamp != MySession.Static.GameplayFrameCounter)
            {
                // The stamp is set before the channel lookup, so a send that stops for lack of a
                // channel provider still uses up the frame.
                m_lastActivationFrameStamp = MySession.Static.GameplayFrameCounter;
                if (!channelId.HasValue)
                {
                    IMySignalChannelProvider channelProvider;
                    if (Entity.Components.TryGet(out channelProvider))
                        channelId = channelProvider.Channel;
                    else
                        return;
                }

                IMySignalReceiverEntityComponent owner;
                // If the sender also carries a receiver component, it is skipped below so a block
                // does not trigger itself.
                Entity.Components.TryGet(out owner);
                // For a block, reachability is searched from its whole grid rather than the block
                // alone.
                IMyEntity transmitter = Entity is MyCubeBlock ? ((MyCubeBlock)Entity).CubeGrid : Entity;
                MyAntennaSystem.Static.GetAllReachableReceivers(transmitter as MyEntity, 0, m_remoteReceivers);

                foreach (MyDataReceiver remoteReceiver in m_remoteReceivers)
                {
                    // Only receivers whose top-most parent is a grid contribute; each grid group
                    // adds its signal receiver components to the set.
                    MyCubeGrid grid = remoteReceiver.Entity.GetTopMostParent() as MyCubeGrid;
                    if (grid != null)
                        MyAntennaSystem.GetCubeGridGroupSignalReceivers(grid, m_peers);
                }

                var sourceEntityOwner = GetSenderOwnerId();

                // The set holds each receiver once even when several reachable antennas share a
                // grid group.
                foreach (IMySignalReceiverEntityComponent peer in m_peers)
                {
                    if(peer != owner)
                        peer.Receive(sourceEntityOwner, (int)channelId);
                }

                // Both buffers are cleared here because they are reused on the next send.
                m_peers.Clear();
                m_remoteReceivers.Clear();
            }
        }

        /// <summary>
        /// Called on the server only after it validates the caller's access and ownership.
        /// </summary>
        [Reliable, Server(ValidationType.Access | ValidationType.Ownership)]
        private void SendSignalHandler()
        {
            SendSignal();
        }

        /// <summary>
        /// Block owners and character identities are returned directly; any other entity reports
        /// -1.
        /// </summary>
        private long GetSenderOwnerId()
        {
            if (Entity is IMyCubeBlock)
            {
                return ((IMyCubeBlock)Entity).OwnerId;
            }
            else if (Entity is MyCharacter)
            {
                return ((MyCharacter)Entity).GetIdentity().IdentityId;
            }
            else
                return -1;
        }

        private static void OnSendSignalButtonClick<T>(T containerBlock) where T : MyTerminalBlock
        {
            MySignalSenderEntityComponent component;
            // The working check here only stops the request; SendSignal checks again on the
            // server.
            if (containerBlock.IsWorking && containerBlock.Components.TryGet(out component))
            {
                MyMultiplayer.RaiseEvent(component, x => x.SendSignalHandler);
            }
        }
        #endregion
    }
}
