/*
 * Handles a player's interaction with a farm plot block: Use works out which action to run and
 * runs it, and GetActionInfo builds the on-screen hint for a given action. Use goes ahead only
 * when the user is a character, the owner is a functional block carrying an IMyFarmPlotLogic
 * component, the user is friendly or the UseTerminals admin flag is set, and the block is
 * functional. It then sends the primary action to plant management, planting or harvesting.
 * Opening plant management sets the screen factory service's IsAnyScreenOpen flag, and
 * Screen_Closed clears it, so no second screen opens through this path while the flag is set.
 */
using EmptyKeys.UserInterface.Mvvm;
using Havok;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Gui;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.World;
using SpaceEngineers.Game.GUI;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.ModAPI;
using VRage.Input;
using VRage.Utils;
using VRageMath;
using VRageRender.Import;
using VRage.ModAPI;

using Sandbox.Game.Entities.Character;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Graphics;
using Sandbox.Graphics.GUI;
using VRage.Game.Components.Interfaces;
using Sandbox.ModAPI.Ingame;

namespace SpaceEngineers.Game.Entities.UseObjects
{
    /// <summary>
    /// The owner entity must carry an IMyFarmPlotLogic component for any farm action. Without it,
    /// Use does nothing and GetActionInfo gives hints only for Manipulate and the terminal.
    /// </summary>
    [MyUseObject( "farmplot" )]
    public class MyUseObjectFarmPlot : MyUseObjectBase
    {
        /// <summary>
        /// Four actions are combined as flags; Use folds Planting and Manipulate into the primary
        /// press when it picks one.
        /// </summary>
        public override UseActionEnum SupportedActions
        {
            get
            {
                return UseActionEnum.Manipulate | UseActionEnum.OpenTerminal | UseActionEnum.PrimaryAction | UseActionEnum.Planting;
            }
        }

        /// <summary>
        /// The primary action is a placeholder that Use replaces with Manipulate, Planting or
        /// PrimaryAction, depending on input and plot state.
        /// </summary>
        public override UseActionEnum PrimaryAction
        {
            get
            {
                return UseActionEnum.PrimaryAction;
            }
        }

        /// <summary>
        /// OpenTerminal has no case of its own in Use, so it reaches the default branch, which
        /// opens the control panel.
        /// </summary>
        public override UseActionEnum SecondaryAction
        {
            get
            {
                return UseActionEnum.OpenTerminal;
            }
        }

        /// <summary>
        /// Tooltips are refreshed because the hint depends on state that changes while the player
        /// looks at the plot, such as the equipped seed and whether the plot is harvestable.
        /// </summary>
        public override bool ShouldUpdateTooltips
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The owner is cast once to MyEntity for component lookup; it is used without a null check
        /// in Use and GetActionInfo, so the owner must be a MyEntity.
        /// </summary>
        private readonly MyEntity m_entity;

        public MyUseObjectFarmPlot( IMyEntity owner, string dummyName, MyModelDummy dummyData, uint key )
            : base( owner, dummyData )
        {
            m_entity = owner as MyEntity;
        }

        public override void Use( UseActionEnum actionEnum, IMyEntity user )
        {
            MyCharacter character = user as MyCharacter;
            if( character == null )
                return;

            MyFunctionalBlock farmPlotFunctionalBlock = Owner as MyFunctionalBlock;
            if( farmPlotFunctionalBlock == null )
                return;

            // Without the farm plot logic component there is nothing to plant into or harvest, so
            // the call ends quietly.
            if( !m_entity.Components.TryGet( out IMyFarmPlotLogic farmPlotLogic ) )
                return;

            // A direct cast, so the logic component must also implement the view model interface,
            // or an InvalidCastException is thrown.
            IMyFarmPlotLogicViewModel farmPlotLogicViewModel = ( IMyFarmPlotLogicViewModel )farmPlotLogic;

            // Non-friendly users are refused unless the session has the UseTerminals admin
            // setting.
            if( farmPlotFunctionalBlock.GetUserRelationToOwner( character.ControllerInfo.ControllingIdentityId ).IsFriendly() == false &&
                !MySession.Static.AdminSettings.HasFlag( AdminSettingsEnum.UseTerminals ) )
            {
                // The access-denied notice is shown only on the machine of the human controlling
                // the character, not for other controllers.
                if( character.ControllerInfo.IsLocallyHumanControlled() )
                {
                    MyHud.Notifications.Add( MyNotificationSingletons.AccessDenied );
                }

                return;
            }

            // A damaged block shows a red notice formatted with the block's display name and takes
            // no action.
            if( farmPlotFunctionalBlock.IsFunctional == false )
            {
                MyHudNotification notification = new MyHudNotification( MySpaceTexts.Notification_ControllableBlockIsDamaged, font: MyFontEnum.Red );
                notification.SetTextFormatArguments( farmPlotFunctionalBlock.DefinitionDisplayNameText );

                MyHud.Notifications.Add( notification );

                return;
            }

            // Reads the USE control in the controlled entity's context, falling back to CX_BASE
            // when nothing is controlled.
            bool controlPressed = MyControllerHelper.IsControl( MySession.Static.ControlledEntity?.ControlContext ?? MySpaceBindingCreator.CX_BASE, MyControlsSpace.USE );

            // Priority of the primary press: USE held opens management; otherwise an equipped seed
            // means planting, even on a harvestable plot; otherwise a harvestable plot is
            // harvested; otherwise management opens.
            if( actionEnum == PrimaryAction )
            {
                if( controlPressed )
                {
                    // if control button is pressed it means the player wants to open plant management
                    actionEnum = UseActionEnum.Manipulate;
                }
                else if( character.EquippedSeedItemId != null )
                {
                    actionEnum = UseActionEnum.Planting;
                }
                else if( farmPlotLogic.IsHarvestable )
                {
                    actionEnum = UseActionEnum.PrimaryAction;
                }
                else
                {
                    actionEnum = UseActionEnum.Manipulate;
                }
            }

            switch( actionEnum )
            {
                case UseActionEnum.Manipulate:
                    {
                        // Without the screen factory service, the shared open-screen flag cannot
                        // be tracked, so no screen is opened.
                        IMyGuiScreenFactoryService screenFactoryService = ServiceManager.Instance.GetService<IMyGuiScreenFactoryService>();
                        if( screenFactoryService == null )
                            return;

                        if( screenFactoryService.IsAnyScreenOpen )
                            return;

                        // The flag is set before the screen is created and is cleared only by
                        // Screen_Closed, so any path that fails to close the screen leaves it set.
                        screenFactoryService.IsAnyScreenOpen = true;

                        MyPlantManagementViewModel plantManagementViewModel = new MyPlantManagementViewModel( character.GetInventory(), farmPlotLogicViewModel );

                        MyGuiScreenPlantManagement plantManagementScreen = MyGuiSandbox.CreateScreen<MyGuiScreenPlantManagement>( plantManagementViewModel );
                        // The handler is what resets the shared flag when this screen closes.
                        plantManagementScreen.Closed += Screen_Closed;

                        MyGuiSandbox.AddScreen( plantManagementScreen );
                    }
                    break;
                case UseActionEnum.PrimaryAction:
                    {
                        // Checked again because PrimaryAction can also arrive here directly,
                        // without going through the remap above.
                        if( farmPlotLogic.IsHarvestable )
                        {
                            farmPlotLogicViewModel.RequestHarvest( true );
                        }
                    }
                    break;
                case UseActionEnum.Planting:
                    {
                        // Planting needs both an equipped seed and an empty plot; an occupied plot
                        // makes a Planting request do nothing.
                        if( character.EquippedSeedItemId != null && farmPlotLogic.IsPlantPlanted == false )
                        {
                            farmPlotLogicViewModel.RequestPlantSeed( character.EquippedSeedItemId.Value );
                        }
                    }
                    break;
                default:
                    // OpenTerminal and any other action open the control panel page of the
                    // terminal for this block.
                    MyGuiScreenTerminal.Show( MyTerminalPageEnum.ControlPanel, character, m_entity );
                    break;
            }
        }

        /// <summary>
        /// Builds the hint text for one action; PrimaryAction and Planting yield a default
        /// description when their conditions fail.
        /// </summary>
        public override MyActionDescription GetActionInfo( UseActionEnum actionEnum )
        {
            MyCubeBlock myCubeBlock = m_entity as MyCubeBlock;
            // Cube blocks show their definition name and other entities their own display name.
            string myCubeBlockName = myCubeBlock != null ? myCubeBlock.DefinitionDisplayNameText : m_entity.DisplayNameText;

            IMyControllableEntity controlledEntity = MySession.Static.ControlledEntity;
            MyStringId context = controlledEntity?.ControlContext ?? MySpaceBindingCreator.CX_BASE;
            MyCharacter character = controlledEntity as MyCharacter;

            // farmPlotLogic stays null when the component is missing, and each branch that reads
            // it checks for that.
            m_entity.Components.TryGet( out IMyFarmPlotLogic farmPlotLogic );

            switch( actionEnum )
            {
                case UseActionEnum.Manipulate:
                    return new MyActionDescription()
                    {
                        Text = MySpaceTexts.NotificationHintPressToOpenPlantManagement,
                        FormatParams = new object[] { "[" + MyInput.Static.GetGameControl( MyControlsSpace.USE ) + "]", myCubeBlockName },
                        IsTextControlHint = true,
                        JoystickText = MySpaceTexts.NotificationHintPressToOpenPlantManagement,
                        JoystickFormatParams = new object[] { MyControllerHelper.GetCodeForControl( context, MyControlsSpace.USE ), myCubeBlockName },
                        ShowForGamepad = true,
                    };
                case UseActionEnum.PrimaryAction:
                    {
                        // The harvest hint appears only with no seed equipped, matching Use, where
                        // a seed turns the primary press into planting. A null character counts as
                        // having no seed.
                        if( farmPlotLogic != null && farmPlotLogic.IsHarvestable &&
                            ( character?.EquippedSeedItemId == null ) )
                        {
                            return new MyActionDescription()
                            {
                                Text = MySpaceTexts.NotificationHintPressToHarvest,
                                FormatParams = new object[] { "[" + MyInput.Static.GetGameControl( MyControlsSpace.PRIMARY_TOOL_ACTION ) + "]", myCubeBlockName },
                                IsTextControlHint = true,
                                JoystickText = MySpaceTexts.NotificationHintPressToHarvest,
                                JoystickFormatParams = new object[] { MyControllerHelper.GetCodeForControl( MySpaceBindingCreator.AX_TOOLS, MyControlsSpace.PRIMARY_TOOL_ACTION ), myCubeBlockName },
                                ShowForGamepad = true,
                            };
                        }
                    }
                    // Falls through to the default description at the end when harvesting is not
                    // possible.
                    break;
                case UseActionEnum.Planting:
                    {
                        if( character != null && character.EquippedSeedItemId != null && farmPlotLogic != null )
                        {
                            // A plot that already holds a plant shows an occupied message without
                            // a key prompt instead of the plant hint.
                            if( farmPlotLogic.IsPlantPlanted == true )
                            {
                                return new MyActionDescription()
                                {
                                    Text = MySpaceTexts.NotificationFarmPlotOccupied,
                                    FormatParams = new object[] { myCubeBlockName },
                                    IsTextControlHint = true,
                                    JoystickText = MySpaceTexts.NotificationFarmPlotOccupied,
                                    JoystickFormatParams = new object[] { myCubeBlockName },
                                    ShowForGamepad = true,
                                };
                            }
                            else
                            {
                                return new MyActionDescription()
                                {
                                    Text = MySpaceTexts.NotificationHintPressToPlant,
                                    FormatParams = new object[] { "[" + MyInput.Static.GetGameControl( MyControlsSpace.PRIMARY_TOOL_ACTION ) + "]", myCubeBlockName },
                                    IsTextControlHint = true,
                                    JoystickText = MySpaceTexts.NotificationHintPressToPlant,
                                    JoystickFormatParams = new object[] { MyControllerHelper.GetCodeForControl( MySpaceBindingCreator.AX_TOOLS, MyControlsSpace.PRIMARY_TOOL_ACTION ), myCubeBlockName },
                                    ShowForGamepad = true,
                                };
                            }
                        }
                    }
                    // With no character, no seed or no logic, no planting hint is given.
                    break;
                default:
                    return new MyActionDescription()
                    {
                        Text = MySpaceTexts.NotificationHintPressToOpenTerminal,
                        FormatParams = new object[] { "[" + MyInput.Static.GetGameControl( MyControlsSpace.TERMINAL ) + "]", myCubeBlockName },
                        IsTextControlHint = true,
                        JoystickText = MySpaceTexts.NotificationHintPressToOpenTerminal,
                        JoystickFormatParams = new object[] { MyControllerHelper.GetCodeForControl( context, MyControlsSpace.TERMINAL ), myCubeBlockName },
                        ShowForGamepad = true,
                    };
            }

            // An empty description is the result for PrimaryAction and Planting when none of their
            // hint conditions hold.
            return default( MyActionDescription );
        }

        private void Screen_Closed( MyGuiScreenBase screen, bool isUnloading )
        {
            // Unsubscribing stops the screen from keeping a reference to this use object after it
            // closes.
            screen.Closed -= Screen_Closed;

            IMyGuiScreenFactoryService screenFactoryService = ServiceManager.Instance.GetService<IMyGuiScreenFactoryService>();
            if( screenFactoryService != null )
            {
                // Clearing the flag lets the next Manipulate action open a plant management screen
                // again.
                screenFactoryService.IsAnyScreenOpen = false;
            }
        }
    }
}
