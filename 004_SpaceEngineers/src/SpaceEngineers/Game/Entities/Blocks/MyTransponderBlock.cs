/*
 * Exposes a powered terminal block whose signalling features all live in entity components looked
 * up in its component container: receive events, the sender-relation filter and the channel go to
 * receiver or channel components, and SendSignal goes to a sender component. Each member looks its
 * component up at call time and does nothing, or returns a default, when that component is absent.
 * Init builds an electricity sink from the block definition before base initialization. Toggling
 * Enabled or a change in power refreshes the sink, and the block only counts as working while
 * powered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using SpaceEngineers.Game.EntityComponents.Blocks;
using SpaceEngineers.Game.ModAPI;
using VRage.Game;
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.Game.ModAPI.Ingame;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_TransponderBlock))]
    [MyTerminalInterface(new Type[]
    {
        typeof(IMyTransponder),
        typeof (SpaceEngineers.Game.ModAPI.Ingame.IMyTransponder)
    })]
    public class MyTransponderBlock : MyFunctionalBlock, IMyTransponder, SpaceEngineers.Game.ModAPI.Ingame.IMyTransponder, Sandbox.ModAPI.Ingame.IMyFunctionalBlock, Sandbox.ModAPI.Ingame.IMyTerminalBlock, IMyFunctionalBlock, IMyTerminalBlock
    {
        // Subscriptions are forwarded to whatever receiver component is present at that moment; if
        // none is present, an added handler is dropped without error and will never fire.
        event Action<int> SpaceEngineers.Game.ModAPI.IMyTransponder.SignalReceived
        {
            add
            {
                IMySignalReceiverEntityComponent component;
                if (((IMyComponentContainer)Components).TryGet<IMySignalReceiverEntityComponent>(out component))
                    component.SignalReceived += value;
            }
            remove
            {
                IMySignalReceiverEntityComponent component;
                if (((IMyComponentContainer)Components).TryGet<IMySignalReceiverEntityComponent>(out component))
                    component.SignalReceived -= value;
            }
        }

        // Forwards handlers the same way as SignalReceived, but for the receiver's
        // TriggeredBySignal event.
        event Action<int> SpaceEngineers.Game.ModAPI.IMyTransponder.TriggeredBySignal
        {
            add
            {
                IMySignalReceiverEntityComponent component;
                if (((IMyComponentContainer)Components).TryGet<IMySignalReceiverEntityComponent>(out component))
                {
                    component.TriggeredBySignal += value;
                }
            }
            remove
            {
                IMySignalReceiverEntityComponent component;
                if (((IMyComponentContainer)Components).TryGet<IMySignalReceiverEntityComponent>(out component))
                {
                    component.TriggeredBySignal -= value;
                }
            }
        }

        // Without a channel provider, the getter reports 0 and the setter discards the value, so a
        // set followed by a get can read back 0.
        int SpaceEngineers.Game.ModAPI.Ingame.IMyTransponder.Channel
        {
            get
            {
                IMySignalChannelProvider component;
                return !((IMyComponentContainer)Components).TryGet<IMySignalChannelProvider>(out component) ? 0 : component.Channel;
            }
            set
            {
                IMySignalChannelProvider component;
                if (!((IMyComponentContainer)Components).TryGet<IMySignalChannelProvider>(out component))
                    return;
                component.Channel = value;
            }
        }

        // Without a receiver component, reads report Everyone and writes are discarded.
        public MyTransponderRelationFilter AllowSignalsFrom
        {
            get
            {
                IMySignalReceiverEntityComponent component;
                return !((IMyComponentContainer)Components).TryGet<IMySignalReceiverEntityComponent>(out component) ?
                    MyTransponderRelationFilter.Everyone : component.AllowSignalsFrom;

            }
            set
            {
                IMySignalReceiverEntityComponent component;
                if (!((IMyComponentContainer)Components).TryGet<IMySignalReceiverEntityComponent>(out component))
                    return;
                component.AllowSignalsFrom = value;
            }
        }

        // A null channel is passed through unchanged, leaving its meaning to the sender component;
        // without a sender component the call does nothing.
        public void SendSignal(int? channel = null)
        {
            IMySignalSenderEntityComponent component;
            if (!((IMyComponentContainer)Components).TryGet<IMySignalSenderEntityComponent>(out component))
                return;
            component.SendSignal(channel);
        }

        public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
        {
            // A sink is only built when the definition is a transponder definition; otherwise
            // ResourceSink keeps whatever value it already had.
            MyTransponderBlockDefinition blockDefinition = BlockDefinition as MyTransponderBlockDefinition;
            if (blockDefinition != null)
            {
                MyResourceSinkComponent resourceSinkComponent = new MyResourceSinkComponent();
                // The demand callback asks for the sink's maximum electricity input only while the
                // block is both enabled and functional, and 0 otherwise, so a disabled or damaged
                // transponder draws nothing.
                resourceSinkComponent.Init(blockDefinition.ResourceSinkGroup, blockDefinition.RequiredPowerInput, (Func<float>)(() =>
                {
                    if (Enabled && IsFunctional)
                        return ResourceSink.MaxRequiredInputByType(MyResourceDistributorComponent.ElectricityId);
                    else
                        return 0.0f;
                }), (MyCubeBlock)this);
                resourceSinkComponent.IsPoweredChanged += new Action(OnIsPoweredChanged);
                ResourceSink = resourceSinkComponent;
            }
            // The null check covers the case where no transponder definition was found and no sink
            // was set.
            if (ResourceSink != null)
                ResourceSink.Update();
            base.Init(objectBuilder, cubeGrid);
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            // The explicit cast throws if the base builder is not a transponder builder.
            return (MyObjectBuilder_TransponderBlock)base.GetObjectBuilderCubeBlock(copy);
        }

        protected override void CreateTerminalControls()
        {
            // Controls are built once per block type; every later call returns here.
            if (MyTerminalControlFactory.AreControlsCreated<MyTransponderBlock>())
                return;
            // The flag is cleared before the base call, and component controls are then created by
            // the explicit call that follows.
            m_createControlsForComponents = false;
            base.CreateTerminalControls();
            CreateTerminalsComponentControls<MyTransponderBlock>((List<IMyTerminalControlsProviderComponent>)null);
        }

        // Adds no text to the detailed info.
        protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
        {
        }

        protected override void OnEnabledChanged()
        {
            base.OnEnabledChanged();
            // The demand callback reads Enabled, so the sink must be updated for a toggle to
            // change the power drawn.
            ResourceSink.Update();
        }

        protected override bool CheckIsWorking()
        {
            // Working requires both the base conditions and electricity from the sink.
            return base.CheckIsWorking() && ResourceSink.IsPoweredByType(MyResourceDistributorComponent.ElectricityId);
        }

        private void OnIsPoweredChanged()
        {
            // The sink is refreshed first so that UpdateIsWorking, through CheckIsWorking, sees
            // the new power state.
            ResourceSink.Update();
            UpdateIsWorking();
        }
    }
}
