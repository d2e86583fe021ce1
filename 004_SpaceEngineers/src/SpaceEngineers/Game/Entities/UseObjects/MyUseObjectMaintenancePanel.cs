/*
 * Makes one model dummy on a cube block an interaction point that opens or closes the block's
 * maintenance panel. When a character uses it, the matching maintenance panel component is found
 * on the block and its ownership access is checked, and then a toggle of its open state is
 * requested. All position and render data is read live from the owning block, so the point follows
 * the block as it moves. The hint text offered to the player is the same for both supported
 * actions.
 */
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Gui;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using Sandbox.Game.Localization;
using Sandbox.Game.World;
using Sandbox.Game.EntityComponents.Interfaces;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using Sandbox.Graphics;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Interfaces.Terminal;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.ModAPI;
using VRage.Input;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;
using VRageRender;
using VRageRender.Import;
using EmptyKeys.UserInterface.Mvvm;


namespace SpaceEngineers.Game.Entities.UseObjects
{
    using VRage.Game.Entity.UseObject;

    /// <summary>
    /// Use object created for model dummies tagged "maintenance"; one instance exists per such
    /// dummy.
    /// </summary>
    [MyUseObject("maintenance")]
    class MyUseObjectMaintenancePanel : MyUseObjectBase
    {
        /// <summary>
        /// Owner cast to a cube block; every matrix, render ID and display name below is read
        /// through it.
        /// </summary>
        public readonly MyCubeBlock Block;

        /// <summary>
        /// Dummy transform in block space, taken once from the model data.
        /// </summary>
        public Matrix LocalMatrix;
        public int Key;

        public MyUseObjectMaintenancePanel(IMyEntity owner, string dummyName, MyModelDummy dummyData, uint key) : base(owner, dummyData)
        {
            Block = owner as MyCubeBlock;
            LocalMatrix = dummyData.Matrix;
            Key = (int)key;
        }

        public override float InteractiveDistance => MyConstants.DEFAULT_INTERACTIVE_DISTANCE;

        /// <summary>
        /// Combining the dummy's local matrix with the block's current world matrix puts the
        /// activation volume at the dummy in world space.
        /// </summary>
        public override MatrixD ActivationMatrix => LocalMatrix * Block.WorldMatrix;

        public override MatrixD WorldMatrix => Block.WorldMatrix;

        public override uint RenderObjectID => Block.Render.GetRenderObjectID();

        public override int InstanceID => -1;

        public override bool ShowOverlay => true;

        /// <summary>
        /// Both actions are offered, but only Manipulate leads to a state change in Use.
        /// </summary>
        public override UseActionEnum SupportedActions => PrimaryAction | SecondaryAction;

        public override UseActionEnum PrimaryAction => UseActionEnum.Manipulate;

        public override UseActionEnum SecondaryAction => UseActionEnum.OpenTerminal;

        public override void Use(UseActionEnum actionEnum, IMyEntity entity)
        {
            var user = entity as MyCharacter;

            // Relation is judged from the identity controlling the character.
            var relationToOwner = Block.GetUserRelationToOwner(user.ControllerInfo.ControllingIdentityId);

            var comp = GetComponent();
            // With no matching panel component, using the dummy does nothing.
            if (comp != null)
            {
                // Access is checked only while the panel is closed, so an open panel can be
                // toggled by anyone; friendly users and sessions with the UseTerminals admin flag
                // pass.
                if (comp.Status == DoorStatus.Closed && !MySession.Static.AdminSettings.HasFlag(AdminSettingsEnum.UseTerminals) && !relationToOwner.IsFriendly())
                {
                    // The denial message is shown only on the machine of the human controlling the
                    // user.
                    if (user.ControllerInfo.IsLocallyHumanControlled())
                    {
                        MyHud.Notifications.Add(MyNotificationSingletons.AccessDenied);
                    }
                    return;
                }
                // OpenTerminal passes the access check but does nothing further here.
                if (actionEnum == UseActionEnum.Manipulate)
                {
                    comp.OpenCloseToggleRequest();
                }
            }
        }

        /// <summary>
        /// Returns the first maintenance panel component whose detector name equals this dummy's
        /// name or is empty; an empty name matches any dummy, so with several candidates the order
        /// of Block.Components decides.
        /// </summary>
        MyMaintenancePanelComponent GetComponent()
        {
            foreach (MyComponentBase component in Block.Components)
            {
                var comp = component as MyMaintenancePanelComponent;
                if (comp != null)
                {
                    if (comp.ComponentDefinition.DetectorName == Dummy.Name || string.IsNullOrEmpty(comp.ComponentDefinition.DetectorName))
                    {
                        return comp;
                    }
                }
            }
            return null;
        }



    


        public override MyActionDescription GetActionInfo(UseActionEnum actionEnum)
        {
            // Falls back to the base control context for the gamepad button code when nothing is
            // controlled.
            var joystickCoT = MySession.Static.ControlledEntity != null ? MySession.Static.ControlledEntity.ControlContext : MySpaceBindingCreator.CX_BASE;
            // The same open-door style hint is built whatever action is asked for, with the USE
            // binding and the block's definition name.
            return new MyActionDescription
            {
                Text = MySpaceTexts.NotificationHintPressToOpenDoor,
                FormatParams = new object[]
                {
                    "[" + MyInput.Static.GetGameControl(MyControlsSpace.USE) + "]",
                    Block.DefinitionDisplayNameText,
                },
                IsTextControlHint = true,
                JoystickText = MySpaceTexts.NotificationHintPressToOpenDoor,
                JoystickFormatParams = new object[]
                {
                    MyControllerHelper.GetCodeForControl(joystickCoT, MyControlsSpace.USE),
                    Block.DefinitionDisplayNameText,
                },
                ShowForGamepad = true
            };
        }

        public override bool ContinuousUsage => false;

        /// <summary>
        /// Returning false means this use object consumes no input while selected.
        /// </summary>
        public override bool HandleInput()
        {
            return false;
        }

        public override void OnSelectionLost()
        {

        }

        public override bool PlayIndicatorSound => true;
    }
}
