/*
 * Lets a character use a functional block either to open a services terminal screen or to open the
 * block's inventory in the terminal. Use first needs a character user, a functional block owner
 * and a grid storage proxy component on the entity, then refuses damaged blocks with a red HUD
 * message before it branches on the action. The terminal path also honours an anyone-can-use
 * component and needs the block to be working, then asks a GUI factory service for a screen bound
 * to a view model built from the block and storage proxy. The inventory path only checks ownership
 * and admin rights. GetActionInfo builds the matching control hints.
 */
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents.Interfaces;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using Sandbox.Game.World;
using Sandbox.Graphics;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.ModAPI;
using VRage.Input;
using VRage.ModAPI;
using VRage.Utils;
using VRageRender;
using VRageRender.Import;
using EmptyKeys.UserInterface.Mvvm;


namespace SpaceEngineers.Game.Entities.UseObjects
{
    using VRage.Game.Entity.UseObject;

    /// <summary>
    /// Use object created for model dummies tagged "services".
    /// </summary>
    [MyUseObject("services")]
    public class MyUseObjectServicesTerminal : MyUseObjectBase
    {
        /// <summary>
        /// Owner cast to an entity; its components supply the storage proxy and it is the target
        /// when the inventory page opens.
        /// </summary>
        private readonly MyEntity m_entity;

        public override UseActionEnum PrimaryAction => UseActionEnum.OpenTerminal;
        public override UseActionEnum SecondaryAction => UseActionEnum.OpenInventory;

        public MyUseObjectServicesTerminal(IMyEntity owner, string dummyName, MyModelDummy dummyData, uint key) : base(owner, dummyData)
        {
            m_entity = owner as MyEntity;
        }

        public override bool ContinuousUsage => false;

        public override bool PlayIndicatorSound => true;

        /// <summary>
        /// The guards run in a fixed order: no character, no functional block or no storage proxy
        /// ends the call silently, before any access or damage message.
        /// </summary>
        public override void Use(UseActionEnum actionEnum, IMyEntity user)
        {
            var controller = user as MyCharacter;
            if (controller == null)
                return;

            var block = Owner as MyFunctionalBlock;
            if (block == null)
                return;

            IMyGridStorageProxy storage;
            if (!m_entity.Components.TryGet(out storage))
                return;

            // The owner relation is read from the identity of the player controlling the
            // character.
            var userId = controller.ControllerInfo.Controller.Player.Identity.IdentityId;
            var playerRelation = block.GetUserRelationToOwner(userId);
            // This check comes before the action branch, so a damaged block blocks both the
            // terminal and the inventory.
            if (!block.IsFunctional)
            {
                // Red notification lasting 2500 ms, formatted with the block's definition name.
                var notification = new MyHudNotification(MySpaceTexts.Notification_ControllableBlockIsDamaged, 2500, "Red");
                notification.SetTextFormatArguments(block.DefinitionDisplayNameText);
                MyHud.Notifications.Add(notification);
                return;
            }

            if (actionEnum == PrimaryAction)
            {
                // Stays false when the block has no anyone-can-use component.
                var anyoneCanUse = false;
                IMyAccessAnyoneCanUse anyoneCanUseComponent;
                if (block.Components.TryGet(out anyoneCanUseComponent))
                    anyoneCanUse = anyoneCanUseComponent.AnyoneCanUse;

                // Entry is allowed for friendly users, blocks marked usable by anyone, or sessions
                // with the UseTerminals admin flag; the denial here is added whoever the user is.
                if (!playerRelation.IsFriendly() && !anyoneCanUse && !MySession.Static.AdminSettings.HasFlag(AdminSettingsEnum.UseTerminals))
                {
                    MyHud.Notifications.Add(MyNotificationSingletons.AccessDenied);
                    return;
                }

                // A functional block that is not working gets no screen and no message.
                if (!block.IsWorking)
                    return;

                var factory = ServiceManager.Instance.GetService<IMyGuiScreenFactoryService>();
                // Without a registered screen factory the terminal cannot open and the call ends
                // quietly.
                if (factory == null)
                    return;

                var viewModel = new MyServicesTerminalViewModel(block, storage);
                factory.CreateScreen(viewModel);
            }
            else if (actionEnum == UseActionEnum.OpenInventory)
            {
                // The inventory path ignores the anyone-can-use setting, and shows its denial only
                // on the machine of the human controlling the user.
                if (!playerRelation.IsFriendly() && !MySession.Static.AdminSettings.HasFlag(AdminSettingsEnum.UseTerminals))
                {
                    if (controller.ControllerInfo.IsLocallyHumanControlled())
                        MyHud.Notifications.Add(MyNotificationSingletons.AccessDenied);
                    return;
                }

                // Opens the terminal at its inventory page for this character, targeting the
                // owning entity.
                MyGuiScreenTerminal.Show(VRage.Game.ModAPI.MyTerminalPageEnum.Inventory, controller, m_entity);
            }
        }

        /// <summary>
        /// Builds the on-screen hint for one action, with keyboard text in brackets and a gamepad
        /// variant.
        /// </summary>
        public override MyActionDescription GetActionInfo(UseActionEnum actionEnum)
        {
            var funcBlock = Owner as MyCubeBlock;
            // Cube blocks show their definition name; any other owner is cast to an entity and
            // shows its display name.
            var displayNameBlock = funcBlock != null ? funcBlock.DefinitionDisplayNameText : ((MyEntity)Owner).DisplayNameText;

            switch (actionEnum)
            {
                // This hint has only the USE binding as a format parameter, no separate gamepad
                // text, and reads the gamepad code from the character control context.
                case UseActionEnum.Manipulate:
                {
                    return new MyActionDescription
                    {
                        Text = MySpaceTexts.NotificationHintPressToOpenServicesTerminal,
                        FormatParams = new object[]
                        {
                            "[" + MyInput.Static.GetGameControl(MyControlsSpace.USE) + "]",
                        },
                        IsTextControlHint = true,
                        JoystickFormatParams = new object[]
                        {
                            MyControllerHelper.GetCodeForControl(MySpaceBindingCreator.CX_CHARACTER, MyControlsSpace.USE),
                        },
                        ShowForGamepad = true
                    };
                }
                case UseActionEnum.OpenInventory:
                {
                    return new MyActionDescription
                    {
                        Text = MySpaceTexts.NotificationHintPressToOpenInventory,
                        FormatParams = new object[]
                        {
                            "[" + MyInput.Static.GetGameControl(MyControlsSpace.INVENTORY) + "]",
                            displayNameBlock
                        },
                        IsTextControlHint = true,
                        JoystickText = MySpaceTexts.NotificationHintJoystickPressToOpenInventory,
                        JoystickFormatParams = new object[]
                        {
                            displayNameBlock
                        },
                        ShowForGamepad = true
                    };
                }
                // OpenTerminal, the primary action, reaches this branch along with every other
                // action not listed above, giving the TERMINAL binding hint.
                default:
                {
                    return new MyActionDescription
                    {
                        Text = MySpaceTexts.NotificationHintPressToOpenTerminal,
                        FormatParams = new object[]
                        {
                            "[" + MyInput.Static.GetGameControl(MyControlsSpace.TERMINAL) + "]",
                            displayNameBlock
                        },
                        IsTextControlHint = true,
                        JoystickText = MySpaceTexts.NotificationHintJoystickPressToOpenControlPanel,
                        JoystickFormatParams = new object[]
                        {
                            displayNameBlock
                        },
                        ShowForGamepad = true
                    };
                }
            }
        }
    }
}
