/*
 * A functional block that drives an image panel from power and working state. Init gives it a
 * resource sink whose demand is the definition's required power while the block is enabled and
 * functional, and zero otherwise. Power and enabled changes refresh the sink and the working
 * state. Power changes and working-state changes also reset the panel to the default texture while
 * the emotion controller component has no emotion selected. When the block stops working with an
 * emotion selected, the panel is blanked instead.
 */
using System;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.ModAPI;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage.Game;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_EmotionControllerBlock))]
    [MyTerminalInterface(new Type[] { typeof(Sandbox.ModAPI.IMyEmotionControllerBlock), typeof(Sandbox.ModAPI.Ingame.IMyEmotionControllerBlock) })]
    public sealed class MyEmotionControllerBlock : MyFunctionalBlock, IMyTextPanelComponentOwner, Sandbox.ModAPI.IMyEmotionControllerBlock
    {
        public MyEmotionControllerBlock()
        {
            Render = new MyRenderComponentScreenAreas(this);
        }

        public override bool UseGenericLcd => true;

        public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
        {
            ResourceSink = new MyResourceSinkComponent();

            float num = ((MyEmotionControllerBlockDefinition)base.BlockDefinition).RequiredPowerInput;
            // The demand callback is re-read on each sink update. With RequiredPowerInput 0.5 it
            // returns 0.5 while enabled and functional, and 0 if either is false.
            ResourceSink.Init(((MyEmotionControllerBlockDefinition)base.BlockDefinition).ResourceSinkGroup, num, () => Enabled && base.IsFunctional ? num : 0f, this);
            ResourceSink.Update();

            ResourceSink.IsPoweredChanged += ResourceSink_IsPoweredChanged;

            base.Init(objectBuilder, cubeGrid);

            // The panel shows images rather than text and may load online textures.
            base.PanelComponent.ContentType = VRage.Game.GUI.TextPanel.ContentType.IMAGE;
            base.PanelComponent.UseOnlineTexture = true;

            EnabledChanged += MyEmotionControllerBlock_EnabledChanged;
            IsWorkingChanged += MyEmotionControllerBlock_IsWorkingChanged;
        }

        private void CheckDefaultTexture()
        {
            if (Components.TryGet<MyEmotionControllerComponent>(out var component) && !component.HasSelectedEmotion)
            {
                UpdateIsWorking();
                // This first call only learns which default texture name applies for the current
                // working state. The panel is then cleared, released and given that default again.
                var textureName = PanelComponent.SetDefaultTexture(IsWorking);
                var definition = MyDefinitionManager.Static.GetDefinition<MyLCDTextureDefinition>(textureName);
                // The texture's position in the panel's definition list is needed to mark it as
                // the selected item. If it is not in the list, the index is -1 and no selection is
                // made.
                var index = PanelComponent.Definitions.IndexOf(definition);
                PanelComponent.ClearSelectedItems();
                PanelComponent.ReleaseTexture(true);
                PanelComponent.SetDefaultTexture(IsWorking);
                // The found index is reported as a one-item selection, so the panel records the
                // default texture as chosen.
                if (index != -1) OnSelectImageSuccess(0, new int[] { index });
            }
        }

        private void ResourceSink_IsPoweredChanged()
        {
            ResourceSink.Update();
            UpdateIsWorking();

            CheckDefaultTexture();
        }

        private void MyEmotionControllerBlock_EnabledChanged(MyTerminalBlock obj)
        {
            // Toggling can happen before Init has created the sink, so the update is skipped then.
            if (ResourceSink != null)
            {
                ResourceSink.Update();
                UpdateIsWorking();
            }
        }
        private void MyEmotionControllerBlock_IsWorkingChanged(MyCubeBlock obj)
        {
            CheckDefaultTexture();
        }

        protected override void OnStartWorking()
        {
            base.OnStartWorking();

            MultiTextPanel?.UpdateScreen(true);
        }

        protected override void OnStopWorking()
        {
            base.OnStopWorking();

            MultiTextPanel?.UpdateScreen(false);

            // This runs only when an emotion is selected. The no-selection case gets the default
            // texture through CheckDefaultTexture instead.
            if (Components.TryGet<MyEmotionControllerComponent>(out var component) && component.HasSelectedEmotion)
            {
                var panel = base.PanelComponent;
                if (panel != null && panel.ContentType != VRage.Game.GUI.TextPanel.ContentType.NONE)
                {
                    panel.ChangeRenderTexture(panel.Area, "EMPTY", false);
                }
            }
        }

        protected override bool CheckIsWorking()
        {
            ResourceSink.Update();
            // The block counts as working only if the base checks pass and the sink is powered by
            // electricity.
            return base.CheckIsWorking() && ResourceSink != null && ResourceSink.IsPoweredByType(Sandbox.Game.EntityComponents.MyResourceDistributorComponent.ElectricityId);
        }

        protected override void CreateTerminalControls()
        {
            // Terminal controls are built once per block type and shared by every instance.
            if (MyTerminalControlFactory.AreControlsCreated<MyEmotionControllerBlock>())
            {
                return;
            }
            // The component controls are added explicitly in the next steps rather than by the
            // base call.
            m_createControlsForComponents = false;
            base.CreateTerminalControls();
            CreateTerminalsComponentControls<MyEmotionControllerBlock>(null);
        }

        protected override void UpdateDetailedInfo(System.Text.StringBuilder detailedInfo)
        {
            base.UpdateDetailedInfo(detailedInfo);
            // Any text from the emotion controller component is appended after the base block's
            // detailed info.
            if (Components.TryGet<MyEmotionControllerComponent>(out var component))
            {
                MyEmotionControllerComponent myEmotionControllerComponent = null;
                if ((myEmotionControllerComponent = component) != null)
                {
                    detailedInfo.Append(myEmotionControllerComponent.DetailedInfo);
                }
            }
        }
    }
}
