/*
 * Event-controller component that watches rotor stators placed in the block's list and reports
 * their angle against a threshold set in degrees. Init builds a MyEventControllerGenericEvent over
 * IMyMotorStator and gives it callbacks that pick out stators, read their angle in degrees, and
 * attach or detach each stator's AngleChanged handler. Stator changes, list changes and threshold
 * changes all flow into that helper. The threshold is a two-way synced float limited to -360..360;
 * it is edited through a terminal slider and saved with the component. On the server, the helper's
 * detailed-info changes are sent over the network and written into the block's detailed info on
 * every peer that is not a dedicated server.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using Sandbox;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Multiplayer;
using VRage.Network;
using VRage.Sync;
using IMyControllableEntity = VRage.Game.ModAPI.Ingame.IMyControllableEntity;
using IMyEntity = VRage.ModAPI.IMyEntity;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyComponentType(typeof(MyEventAngleChanged))]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventAngleChanged), true)]
    public class MyEventAngleChanged : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent, IMyTerminalControlsProviderComponent
    {
        /// <summary>
        /// Shared event helper keyed by rotor stator. Init supplies its callbacks, and the public
        /// methods forward block list changes, threshold changes and stator angle changes to it.
        /// </summary>
        private MyEventControllerGenericEvent<IMyMotorStator> m_eventGeneric;

        private MyEventAngleChangedDefinition m_componentDefinition;

        /// <summary>
        /// Holds the loaded builder from Deserialize until OnAddedToContainer can apply its angle
        /// to m_angle. It is cleared after use, so the saved angle is applied once.
        /// </summary>
        private MyObjectBuilder_EventAngleChanged m_deserializeBuilder;

        public override string ComponentTypeDebugString => "MyEventAngleChanged";
        public bool IsThresholdUsed => false;
        public bool IsBlocksListUsed => true;
        public bool IsConditionSelectionUsed => true;
        public string YesNoToolbarYesDescription { get; }
        public string YesNoToolbarNoDescription { get; }

        /// <summary>
        /// Threshold angle in degrees, synchronized in both directions. The terminal slider edits
        /// it, and the helper receives it as the comparison value.
        /// </summary>
        private readonly Sync<float, SyncDirection.BothWays> m_angle;

        /// <summary>
        /// The slider and the sync range check share these limits. They match the output of
        /// ConvertToDegrees, which stays strictly between -360 and 360.
        /// </summary>
        private static readonly float MIN_ANGLE = -360f;
        private static readonly float MAX_ANGLE = 360f;

        public long UniqueSelectionId { get; private set; }
        public bool IsSelected { get; set; }
        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventAngleChanged;
        public int TerminalControlCreationPriority => 1;

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MyEventAngleChangedDefinition;
            if (m_componentDefinition != null)
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            
            // The helper calls back into these private methods. The key callback keeps only
            // stators from the listed blocks, the value callback reads a stator's current angle in
            // degrees, and the subscribe pair attaches or detaches OnAngleChanged on each stator.
            m_eventGeneric = new MyEventControllerGenericEvent<IMyMotorStator>()
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = EventDisplayName,
                ValueSymbol = MyCommonTexts.DegreeSymbol,
                FormatValue = FormatValue
            };

            // Only the server listens for detailed-info changes, so only the server raises the
            // network events below; clients receive the text through those events.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
        {
            if (Entity is IMyTerminalBlock)
            {
                // A triggered change is sent through the method marked Broadcast, and any other
                // change through the one marked BroadcastTerminalInfo. Both end in
                // UpdateDetailedInfo on the receiving side.
                if (triggered)
                {
                    MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
                } 
                else
                {
                    MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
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
            // A dedicated server has no terminal screen to show the text, so it skips the rebuild.
            if (Sync.IsDedicated)
                return;

            IMyTerminalBlock block = Entity as IMyTerminalBlock;
            if (block == null)
                return;

            IMyEventControllerBlock eventBlock = Entity as IMyEventControllerBlock;
            // The block must be both a terminal block and an event controller block, because the
            // condition flag is read from the latter.
            if (eventBlock == null)
                return;

            // The text is cleared and then rebuilt by the helper from the current threshold, this
            // slot's value and the lower-or-equal condition. Afterwards it is marked dirty.
            block.ClearDetailedInfo();
            m_eventGeneric.UpdateDetailedInfo(block.GetDetailedInfo(), m_angle.Value, slot, entityId, value, eventBlock.IsLowerOrEqualCondition);
            block.SetDetailedInfoDirty();
        }

        private string FormatValue(float value)
        {
            // Uses one decimal place, so for example 41.07 is shown as 41.1.
            return MyValueFormatter.GetFormatedFloat(value, 1);
        }
        
        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            // Deserialize runs before the component is in its container, so the saved angle waits
            // in m_deserializeBuilder and is applied here with SetLocalValue.
            if (m_deserializeBuilder != null)
            {
                m_angle.SetLocalValue(m_deserializeBuilder.Angle);

                m_deserializeBuilder = null;
            }

            // Applies the same -360..360 limits as the slider to the synced value.
            m_angle.ValidateRange(MIN_ANGLE, MAX_ANGLE);

            if (Sync.IsServer)
            {
                // Removing the handler before adding it keeps a single subscription if the
                // component is added to a container more than once.
                m_angle.ValueChanged -= OnAngleChanged;
                m_angle.ValueChanged += OnAngleChanged;
            }
        }
        
        /// <summary>
        /// Handler for the synced threshold, not the stator overload below. A new threshold makes
        /// the helper re-evaluate against the new value.
        /// </summary>
        private void OnAngleChanged(SyncBase obj)
        {
            NotifyValuesChanged();
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var objectBuilder = base.Serialize(copy) as MyObjectBuilder_EventAngleChanged;

            // m_angle converts implicitly to its current float value here.
            objectBuilder.Angle = m_angle;

            return objectBuilder;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            // Only stores the builder; the angle is applied later in OnAddedToContainer.
            m_deserializeBuilder = builder as MyObjectBuilder_EventAngleChanged;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        private IMyMotorStator GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyMotorStator;
        }

        private float GetTriggerStateValue(IMyMotorStator stator)
        {
            return ConvertToDegrees(stator.Angle);
        }

        private float ConvertToDegrees(float radians)
        {
            // C# % keeps the sign of the dividend, so the angle is first wrapped into (-2π, 2π)
            // and then converted. For example, 7 rad becomes 7 − 6.283 = 0.717 rad, about 41.1°,
            // and -1 rad gives about -57.3°.
            return MathHelper.ToDegrees(radians % MathHelper.TwoPi);
        }

        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            // Blocks that are not stators are ignored, which matches IsBlockValidForList.
            IMyMotorStator stator = block as IMyMotorStator;
            if (stator != null)
            {
                stator.AngleChanged += OnAngleChanged;
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyMotorStator stator = block as IMyMotorStator;
            if (stator != null)
            {
                stator.AngleChanged -= OnAngleChanged;
            }
        }

        /// <summary>
        /// Stator handler: it converts the old and new angles to degrees and passes them, with the
        /// current threshold, to the helper's RaiseEvent. The work is handed to
        /// MySandboxGame.Static.Invoke under the name "AngleChanged" instead of running inside the
        /// stator's event.
        /// </summary>
        private void OnAngleChanged(IMyMotorStator stator, float oldValue, float newValue)
        {
            MySandboxGame.Static.Invoke(delegate
            {
                float arg = ConvertToDegrees(oldValue);
                float arg2 = ConvertToDegrees(newValue);
                IMyEventControllerBlock myEventControllerBlock;
                // The entity is checked when the delegate runs. If the component is not on an
                // event controller block at that point, nothing is raised.
                if ((myEventControllerBlock = base.Entity as IMyEventControllerBlock) != null)
                {
                    m_eventGeneric.RaiseEvent(stator, myEventControllerBlock, arg, arg2, m_angle.Value);
                }
            }, "AngleChanged");
        }

        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            return block is IMyMotorStator;
        }

        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            IMyEventControllerBlock myEventControllerBlock;
            if ((myEventControllerBlock = base.Entity as IMyEventControllerBlock) != null)
            {
                // New blocks are registered with the current threshold and the block's
                // lower-or-equal condition. Nothing happens if the entity is not an event
                // controller block.
                m_eventGeneric.AddBlocks(blocks, m_angle, myEventControllerBlock.IsLowerOrEqualCondition);
            }
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        public void NotifyValuesChanged()
        {
            IMyEventControllerBlock myEventControllerBlock;
            if ((myEventControllerBlock = base.Entity as IMyEventControllerBlock) != null)
            {
                m_eventGeneric.NotifyValuesChanged(myEventControllerBlock, m_angle.Value);
            }
        }

        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
        {
        }

        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            // Every callback looks up the MyEventAngleChanged on the block it is given rather than
            // using this instance, because the control is registered for block type T and receives
            // the block on each call.
            var terminalControlSlider = new MyTerminalControlSlider<T>("Angle", MySpaceTexts.EventControllerBlock_AngleThreshold_Title,
                MySpaceTexts.EventControllerBlock_AngleThreshold_Tooltip);
            terminalControlSlider.SetLimits(MIN_ANGLE, MAX_ANGLE);
            terminalControlSlider.DefaultValue = 0.0f;
            // Shows one decimal followed by " °", for example "12.5 °".
            terminalControlSlider.Writer = (b, result) => result.Append(MyValueFormatter.GetFormatedFloat(GetAngle(b), 1)).Append(" °");
            terminalControlSlider.Visible = (b) => IsVisible(b);
            terminalControlSlider.Getter = b => GetAngle(b);
            terminalControlSlider.Setter = (b, v) => SetAngle(b, v);
            // Slider actions step by 0.05 and are enabled only while this event is the selected
            // one.
            terminalControlSlider.EnableActions<T>(0.05f, IsActionEnabled<T>, null);
            MyTerminalControlFactory.AddControl(terminalControlSlider);
        }

        private static bool IsActionEnabled<T>(T block) where T : IMyTerminalBlock
        {
            MyEventAngleChanged component;
            return block.Components.TryGet(out component) && component.IsSelected;
        }

        private static void SetAngle<T>(T b, float value) where T : IMyTerminalBlock
        {
            MyEventAngleChanged component;
            if (b.Components.TryGet(out component))
            {
                // Writes through Value on the synced field; blocks without this component ignore
                // the call.
                component.m_angle.Value = value;
            }
        }

        private static float GetAngle<T>(T b) where T : IMyTerminalBlock
        {
            MyEventAngleChanged component;
            if (b.Components.TryGet(out component))
            {
                return component.m_angle.Value;
            }
            // Returns 0, the slider's default, when the block has no such component.
            return 0f;
        }

        private static bool IsVisible<T>(T b) where T : IMyTerminalBlock
        {
            MyEventAngleChanged component;
            // The slider is shown only while this event is selected, using the same test as
            // IsActionEnabled.
            return b.Components.TryGet(out component) && component.IsSelected;
        }
    }
}
