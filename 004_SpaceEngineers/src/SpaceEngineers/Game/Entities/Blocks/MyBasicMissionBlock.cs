/*
 * A functional block that holds several mission components and lets the player choose one of them
 * by id. The chosen id lives in a two-way synced long; whenever it changes, each
 * IMyBasicMissionComponent is flagged selected or not by comparing its UniqueSelectionId, and the
 * selected one then supplies the mission text in the detailed info. Init loads the id from the
 * saved builder or the definition default and schedules a one-shot update. That update reapplies
 * the flags and raises WakeUpAfterInit for the AI component once the grid has physics. On
 * deletion, an activated AI component clears the grid's movement waypoints unless combat state is
 * active.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using System;
using System.Collections.Generic;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Sync;
using VRageMath;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_BasicMissionBlock))]
    [MyTerminalInterface(new[] { typeof(IMyBasicMissionBlock), typeof(Sandbox.ModAPI.Ingame.IMyBasicMissionBlock) })]
    public sealed class MyBasicMissionBlock : MyFunctionalBlock, IMyBasicMissionBlock
    {
        // The terminal combobox reads this id and writes it through SelectMission; its
        // ValueChanged handler keeps the components' IsSelected flags in step with it.
        private readonly Sync<long, SyncDirection.BothWays> m_selectedMission;
        public long SelectedMissionId
        {
            get { return m_selectedMission; }
            set { m_selectedMission.Value = value; }
        }

        // Fixed at OneWay; nothing in this block changes it.
        public Sandbox.ModAPI.Ingame.FlightMode FlightMode => Sandbox.ModAPI.Ingame.FlightMode.OneWay;

        public event Action<Sandbox.ModAPI.IMyAiBlockComponent> WakeUpAfterInit;

        // True only when a sink exists and its current electricity input is at least the required
        // input; for example, 0.5 received against 0.5 required counts as powered, and no sink
        // means false.
        public bool IsPowered
        {
            get
            {
                if (ResourceSink != null &&
                    ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId) >=
                    ResourceSink.RequiredInput)
                    return true;

                return false;
            }
        }

        public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
        {
            base.Init(objectBuilder, cubeGrid);

            var ob = (MyObjectBuilder_BasicMissionBlock) objectBuilder;

            // Falls back to id 0 when the definition is not a MyBasicMissionBlockDefinition.
            long def = 0;

            if (BlockDefinition is MyBasicMissionBlockDefinition blockDefinition)
                def = blockDefinition.DefaultMissionSelectionId;

            // A saved id of 0 counts as unset, so the definition default wins: saved 0 with
            // default 3 selects 3, while saved 7 selects 7.
            if (ob.SelectedMission == 0)
                m_selectedMission.SetLocalValue(def);
            else
                m_selectedMission.SetLocalValue(ob.SelectedMission);

            // The handler is attached only after the initial value is in place; the component
            // flags are applied again in UpdateOnceBeforeFrame.
            m_selectedMission.ValueChanged += SelectedMission_ValueChanged;

            SelectMission(m_selectedMission);

            // Schedules UpdateOnceBeforeFrame, where the selection flags are applied and the AI
            // component is woken.
            NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            var ob = (MyObjectBuilder_BasicMissionBlock) base.GetObjectBuilderCubeBlock(copy);
            // Init reads this back; a stored 0 would load as the definition default.
            ob.SelectedMission = m_selectedMission;
            return ob;
        }

        // Marks every mission component whose UniqueSelectionId equals the current id as selected
        // and clears the rest, then asks for the detailed info to be rebuilt. The argument is
        // unused, which is why it can also be called with null.
        private void SelectedMission_ValueChanged(SyncBase obj)
        {
            foreach (var component in Components)
            {
                if (component is IMyBasicMissionComponent bComp)
                {
                    bComp.IsSelected = m_selectedMission == bComp.UniqueSelectionId;
                }
            }

            SetDetailedInfoDirty();
        }

        public override void UpdateOnceBeforeFrame()
        {
            base.UpdateOnceBeforeFrame();

            // Skipped for preview grids and for grids without physics.
            if (CubeGrid != null && !CubeGrid.IsPreview && CubeGrid.Physics != null)
            {
                // Control entity with the waypoint selection in case the grid was in flight while loading - the ValueChanged is called only in simulation
                SelectedMission_ValueChanged(null);
                // WakeUpAfterInit fires only when an AI component exists, and only after the
                // selection flags have been set.
                if (Components.TryGet<IMyAiBlockComponent>(out var aiComponent))
                {
                    WakeUpAfterInit.InvokeIfNotNull(aiComponent);
                }
            }
        }

        // Controls are registered once per type, so the components consulted below are those of
        // the first instance to reach this point.
        protected override void CreateTerminalControls()
        {
            /* This prevents recreation of terminal controls when a inheriting class is opened
             * and the controls already exist for the base type.
             */
            if (MyTerminalControlFactory.AreControlsCreated<MyBasicMissionBlock>())
                return;

            // Waypoint controls are manually created here and not in components
            m_createControlsForComponents = false;

            base.CreateTerminalControls();

            // The AI component's controls are created first, ahead of the mission selector.
            if (Components.TryGet<IMyAiBlockComponent>(out var aiComponent))
            {
                if (aiComponent is IMyTerminalControlsProviderComponent provider)
                    provider.CreateTerminalControls<MyBasicMissionBlock>();
            }

            // The getter returns the synced id and the setter goes through SelectMission. Items
            // come from this block's mission components, and editing several blocks at once is
            // disabled.
            var missionSelectorComboBox = new MyTerminalControlCombobox<MyBasicMissionBlock>("SelectMission", MySpaceTexts.BasicMissionBlock_SelectMission, MySpaceTexts.BasicMissionBlock_SelectMission_Tooltip)
            {
                Getter = x => x.m_selectedMission,
                Setter = (x, v) => x.SelectMission(v),
                ComboBoxContentWithBlock = (x, list) => x.FillMissionsSelector(list),
                SupportsMultipleBlocks = false
            };
            MyTerminalControlFactory.AddControl(missionSelectorComboBox);

            // AI components are skipped because they were handled above; a component that is both
            // a mission and a controls provider gets both sets of controls.
            foreach (var component in Components)
            {
                if (component is IMyAiBlockComponent)
                    continue;

                if (component is IMyBasicMissionComponent)
                    ((IMyBasicMissionComponent)component).CreateTerminalInterfaceControls<IMyBasicMissionBlock>();

                if (component is IMyTerminalControlsProviderComponent)
                    ((IMyTerminalControlsProviderComponent)component).CreateTerminalControls<MyBasicMissionBlock>();
            }
        }

        protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
        {
            base.UpdateDetailedInfo(detailedInfo);

            if (Components.TryGet<IMyAiBlockComponent>(out var aiComponent))
            {
                // A disabled or unpowered block takes priority over deactivated behaviour. The
                // selected mission's own text is shown only when the block works, is powered and
                // the AI component is activated.
                if (!IsWorking || !IsPowered)
                {
                    DetailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.AiBlock_StatusMessage_BlockDisabled));
                    DetailedInfo.Append("\n");
                }
                else if (!aiComponent.IsActivated)
                {
                    DetailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.PathRecorderComponent_StatusMessage_BehaviorDisabled));
                    DetailedInfo.Append("\n");
                }
                else
                {
                    if (TryGetSelectedMission(out var mission))
                    {
                        detailedInfo.Append(mission.DetailedInfo);
                    }
                }
            }

            // Checked whether or not an AI component exists, so the warning appears whenever the
            // grid lacks an active movement control block.
            if (!CubeGrid.GridSystems.AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.MOVEMENT_CONTROL, true))
            {
                DetailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.AI_NoMovementBlock));
                DetailedInfo.Append("\n");
            }
        }

        // Assigns Value rather than SetLocalValue; this is the path the terminal setter uses.
        private void SelectMission(long selectedMissionId)
        {
            m_selectedMission.Value = selectedMissionId;
        }

        // Adds one entry per mission component, keyed by UniqueSelectionId so that combobox keys
        // match the synced id.
        private void FillMissionsSelector(ICollection<MyTerminalControlComboBoxItem> comboBoxContent)
        {
            foreach (var subBlockId in Components)
            {
                if (subBlockId is IMyBasicMissionComponent mission)
                {
                    comboBoxContent.Add(new MyTerminalControlComboBoxItem()
                    {
                        Key = mission.UniqueSelectionId,
                        Value = mission.MissionName
                    });
                }
            }
        }

        // Returns the first component, in component order, that is flagged IsSelected. The flags
        // come from SelectedMission_ValueChanged, so none may be set before it has run.
        public bool TryGetSelectedMission(out IMyBasicMissionComponent mission)
        {
            foreach (var subBlockId in Components)
            {
                if (subBlockId is IMyBasicMissionComponent component
                    && component.IsSelected)
                {
                    mission = component;
                    return true;
                }
            }

            mission = null;
            return false;
        }

        // Matches by id instead of by the selection flag and returns the first hit; it gives null
        // and false when no component matches.
        public bool TryGetMission(long id, out IMyBasicMissionComponent mission)
        {
            foreach (var subBlockId in Components)
            {
                if (subBlockId is IMyBasicMissionComponent component
                    && component.UniqueSelectionId == id)
                {
                    mission = component;
                    return true;
                }
            }

            mission = null;
            return false;
        }

        // Waypoints are cleared only when the AI component is activated, and this happens before
        // the base deletion runs.
        protected override void BeforeDelete()
        {
            if (Components.TryGet<IMyAiBlockComponent>(out var aiComponent) && aiComponent.IsActivated)
            {
                var aiSystem = CubeGrid.GridSystems.AiBlockSystem;

                // Do not override an existing override
                if (aiSystem != null && !aiSystem.CombatStateActive)
                    aiSystem.SetMovementWaypoints(null);
            }

            base.BeforeDelete();
        }
    }
}
