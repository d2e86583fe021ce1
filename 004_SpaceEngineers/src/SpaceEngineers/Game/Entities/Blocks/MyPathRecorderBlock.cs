/*
 * A functional cube block that hosts a path recorder component and an AI block power component,
 * both taken from its component container in Init, so Init must run before the update methods use
 * them. Every 100th frame the update is passed on to the recorder, and every frame the recorded
 * path is drawn when the block is working, is not a preview, the terminal screen is closed and AI
 * blocks may be shown. Detailed info refreshes the recorder's errors, appends its text and shows a
 * warning emissive while errors exist. Both GetComponent overloads return the same recorder
 * instance and report whether it is present.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.WorldEnvironment.Modules;
using Sandbox.ModAPI;
using SpaceEngineers.Game.EntityComponents.Blocks;
using System.Collections.Generic;
using System.Text;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Components;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_PathRecorderBlock))]
    [MyTerminalInterface(new System.Type[] { typeof(IMyPathRecorderBlock), typeof(Sandbox.ModAPI.Ingame.IMyPathRecorderBlock) })]
    public sealed class MyPathRecorderBlock : MyFunctionalBlock, IMyComponentOwner<MyPathRecorderComponent>, IMyPathRecorderBlock, IMyFunctionalBlock, Sandbox.ModAPI.Ingame.IMyFunctionalBlock, Sandbox.ModAPI.Ingame.IMyTerminalBlock, VRage.Game.ModAPI.Ingame.IMyCubeBlock, VRage.Game.ModAPI.Ingame.IMyEntity, IMyTerminalBlock, IMyCubeBlock, IMyEntity, Sandbox.ModAPI.Ingame.IMyPathRecorderBlock
    {
        private MyPathRecorderComponent m_pathRecorderComponent;
        private MyAiBlockPowerComponent m_powerComponent;

        public MyPathRecorderComponent PathRecorderComponent => m_pathRecorderComponent;

        private List<MyBeacon> m_beacons = new List<MyBeacon>();

        public MyPathRecorderBlock()
        {
            // Both flags are needed: EACH_100TH_FRAME drives UpdateAfterSimulation100 for the
            // recorder, and EACH_FRAME drives the path drawing in UpdateAfterSimulation.
            base.NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME | MyEntityUpdateEnum.EACH_FRAME;
        }

        public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
        {
            base.Init(objectBuilder, cubeGrid);
            m_pathRecorderComponent = base.Components.Get<MyPathRecorderComponent>();
            m_powerComponent = base.Components.Get<MyAiBlockPowerComponent>();
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            // The cast throws InvalidCastException if the base builder is not a path recorder
            // builder.
            return (MyObjectBuilder_PathRecorderBlock)base.GetObjectBuilderCubeBlock(copy);
        }

        protected override void CreateTerminalControls()
        {
            // Terminal controls are created once per block type, so every later instance returns
            // here.
            if (MyTerminalControlFactory.AreControlsCreated<MyPathRecorderBlock>())
            {
                return;
            }
            m_createControlsForComponents = false;
            base.CreateTerminalControls();
            CreateTerminalsComponentControls<MyPathRecorderBlock>();
        }

        public override void UpdateAfterSimulation100()
        {
            base.UpdateAfterSimulation100();
            m_pathRecorderComponent.UpdateAfterSimulation100();
        }

        protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
        {
            base.UpdateDetailedInfo(detailedInfo);
            if (m_pathRecorderComponent != null)
            {
                // Errors are refreshed first so that DetailedInfo and ErrorsInTerminal, read next,
                // reflect the current state.
                m_pathRecorderComponent.RefreshErrors();
                detailedInfo.Append(m_pathRecorderComponent.DetailedInfo);
                // With errors the warning emissive replaces the normal one; otherwise NullOrEmpty
                // is passed so no state is replaced.
                m_powerComponent.SetReplacedEmmisiveState(m_pathRecorderComponent.ErrorsInTerminal ? MyCubeBlock.m_emissiveNames.Warning : MyStringHash.NullOrEmpty);
            }
        }

        public bool GetComponent(out MyPathRecorderComponent component)
        {
            component = m_pathRecorderComponent;
            return m_pathRecorderComponent != null;
        }

        public bool GetComponent(out IMyPathRecorderComponent component)
        {
            component = m_pathRecorderComponent;
            return m_pathRecorderComponent != null;
        }

        public override void UpdateAfterSimulation()
        {
            base.UpdateAfterSimulation();
            // The null check comes before IsPathShown, so a block without a recorder never calls
            // into it.
            if (MyAiBlockSystem.CanAiBlockBeShown(this) && m_pathRecorderComponent != null && m_pathRecorderComponent.IsPathShown() && !MyGuiScreenTerminal.IsOpen && !base.IsPreview && base.IsWorking)
            {
                m_pathRecorderComponent?.DrawPath();
            }
        }
    }
}
