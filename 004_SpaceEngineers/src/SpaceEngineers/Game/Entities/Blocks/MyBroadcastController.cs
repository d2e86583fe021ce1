/*
 * A powered functional block whose own logic is small: its detailed info comes from a
 * MyChatBroadcastEntityComponent, and its terminal controls are the base ones plus those requested
 * for its components, created once per type. Init builds an electricity sink from the definition
 * before base init. Power changes refresh the sink and re-run the working check, which adds an
 * electricity requirement to the base conditions.
 */
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using SpaceEngineers.Game.EntityComponents.Blocks;
using SpaceEngineers.Game.ModAPI;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_BroadcastController))]
    [MyTerminalInterface(new[] { typeof(SpaceEngineers.Game.ModAPI.IMyBroadcastController), typeof(SpaceEngineers.Game.ModAPI.Ingame.IMyBroadcastController) })]
    public class MyBroadcastController : MyFunctionalBlock, IMyBroadcastController
    {
        private MyBroadcastControllerDefinition BlockDefinition => (MyBroadcastControllerDefinition)base.BlockDefinition;

        public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
        {
            // The sink is built and assigned before base.Init runs, and only when a definition is
            // present.
            if (BlockDefinition != null)
            {
                var sinkComp = new MyResourceSinkComponent();
                // The demand callback asks for the sink's maximum electricity input while the
                // block is enabled and functional, and 0 otherwise.
                sinkComp.Init(
                    BlockDefinition.ResourceSinkGroup,
                    BlockDefinition.RequiredPowerInput,
                    () => Enabled && IsFunctional ? ResourceSink.MaxRequiredInputByType(MyResourceDistributorComponent.ElectricityId) : 0,
                    this);
                sinkComp.IsPoweredChanged += OnIsPoweredChanged;
                ResourceSink = sinkComp;
            }

            base.Init(objectBuilder, cubeGrid);
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            // Adds no fields of its own to the saved builder.
            var ob = (MyObjectBuilder_BroadcastController)base.GetObjectBuilderCubeBlock(copy);
            return ob;
        }

        protected override void CreateTerminalControls()
        {
            /* This prevents recreation of terminal controls when a inheriting class is opened
             * and the controls already exist for the base type.
             */
            if (MyTerminalControlFactory.AreControlsCreated<MyBroadcastController>())
                return;

            // Cleared before the base call; component controls are then requested explicitly
            // through CreateTerminalsComponentControls after the base controls.
            m_createControlsForComponents = false;

            base.CreateTerminalControls();

            CreateTerminalsComponentControls<MyBroadcastController>();
        }


        protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
        {
            base.UpdateDetailedInfo(detailedInfo);
            // Only a MyChatBroadcastEntityComponent contributes text; without one, only the base
            // info is shown.
            if (Components.TryGet<MyChatBroadcastEntityComponent>(out var speakerComponent))
            {
                speakerComponent.UpdateDetailedInfo(detailedInfo);
            }
        }

        protected override bool CheckIsWorking()
        {
            // Working requires both the base conditions and electricity from the sink.
            return base.CheckIsWorking() && ResourceSink.IsPoweredByType(MyResourceDistributorComponent.ElectricityId);
        }

        private void OnIsPoweredChanged()
        {
            // The sink is refreshed first so that the following working check sees the new power
            // state.
            ResourceSink.Update();
            UpdateIsWorking();
        }
    }
}
