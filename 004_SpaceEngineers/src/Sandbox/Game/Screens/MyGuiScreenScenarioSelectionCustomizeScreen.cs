/*
 * Shows a customize screen for one chosen scenario, campaign or community world before it starts.
 * The screen has a preview image, name and description editors, an optional workshop rating row
 * and a scrollable panel of world settings. The constructor picks the source (a mod campaign, a
 * content campaign or a plain saved world), loads that world's checkpoint and builds the controls.
 * The settings controls write their values straight into the shared checkpoint object. Settings
 * rows are placed by a cursor field that the Make and Create helpers advance, and the finished
 * panel is re-centred once every row exists. Start validates the checkpoint, checks for a clashing
 * save, then launches through one of three paths; campaigns launch on a background task that first
 * waits for online permissions.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using VRage;
using VRageMath;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Networking;
using Sandbox.Engine.Platform.VideoMode;
using Sandbox.Engine.Utils;
using Sandbox.Gui;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Gui;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;
using Sandbox.Graphics;
using Sandbox.Graphics.GUI;
using VRage.Audio;
using VRage.FileSystem;
using VRage.Game;
using VRage.Game.ObjectBuilders.Campaign;
using VRage.GameServices;
using VRage.Input;
using VRage.Library.Utils;
using VRage.MyFakes;
using VRage.Utils;
using VRage.Game.GUI.TextPanel;
using VRage.Library.Threading;
using Sandbox.Game.Localization;
using VRage.Profiler;

using MyGuiConstants = Sandbox.Graphics.GUI.MyGuiConstants;
using MyMessageBoxButtonsType = Sandbox.Graphics.GUI.MyMessageBoxButtonsType;
using MyMessageBoxStyleEnum = Sandbox.Graphics.GUI.MyMessageBoxStyleEnum;
using System.Threading;
using VRage.Game.ModAPI;
using Sandbox.Game.Gui.ModControl;
using ParallelTasks;
using static Sandbox.Game.Entities.MyCubeGrid;
using SpaceEngineers.Game.GUI;
using Sandbox.ModAPI;
using Sandbox.Game.Multiplayer;
using System.Diagnostics;
using VRage.Network;

#endregion

namespace Sandbox.Game.Screens
{
    public class MyGuiScreenScenarioSelectionCustomizeScreen : MyGuiScreenBase
    {
        private static readonly float m_logoScale = 0.6f;
        private static readonly float m_textScale = 1.2f;
        /// <summary>
        /// Width-to-height ratio of the optimal GUI size. RecreateControls divides the preview
        /// image width by it to get the image height.
        /// </summary>
        private static readonly float m_squaringRatio = MyGuiConstants.GUI_OPTIMAL_SIZE.X / MyGuiConstants.GUI_OPTIMAL_SIZE.Y;
        private static readonly float m_lineHeight = 0.003f;
        private static readonly float m_ratingButtonSize = 0.03f;
        private MyObjectBuilder_Campaign m_campaignObjectBuilder;
        private MyObjectBuilder_Checkpoint m_checkpoint;
        private MyGuiControlSeparatorList m_separatorList;
        private MyGuiControlParent m_descriptionBackground;
        private MyGuiControlParent m_nameBackground;
        private MyGuiControlParent m_mainSettingsParent;
        private MyGuiControlTextbox m_nameTextbox;
        private MyGuiControlMultilineEditableText m_descriptionTextbox;
        private MyGuiControlLabel m_scenarioNameLabel;
        private MyGuiControlSlider m_maxPlayersSlider;
        private MyGuiControlButton m_buttonRateUp;
        private MyGuiControlButton m_buttonRateDown;
        private MyWorldInfo m_worldInfo;
        private readonly MyWorkshopItem m_workshopItem;
        private MyGuiControlButton m_startButton;
        private MyGuiControlLabel m_startConsoleButtonLabel;
        private MyGuiControlLabel m_communityConsoleButtonLabel;
        private MyGuiControlCombobox m_onlineMode;
        private MyGuiControlButton m_creativeButton;
        private MyGuiControlButton m_survivalButton;
        private MyGuiControlScrollablePanel m_scrollPanel;
        private MyGuiControlDlcBadgeWall m_badgeWall;
        private static readonly float m_comboboxXOffset = -0.0005f;
        private static readonly float m_comboboxXSizeOffset = 0.0025f;
        private static readonly float m_checkboxXOffset = -0.002f;
        private static readonly float m_sliderXOffset = -0.001f;
        private static readonly float m_checkboxLineOffset = -0.01f;
        private static readonly float m_maxLabelWidth = 0.22f;
        private static readonly float m_sliderXSizeOffsetForCustomLabel = 0.04f;
        private static readonly float m_checkboxSector3XOffset = 0.015f;
        private static readonly float m_minimalResolutionWidthHeightRatio = 1.4f;
        private static readonly Vector2 m_parentSize = new Vector2(0.65f, 0.0f);
        private static readonly Vector2 m_scrollPanelSize = new Vector2(0.63f, 0.65f);
        private static readonly Vector2 m_scrollPanelPosition = new Vector2(-0.15f, -0.295f);
        /// <summary>
        /// Last joystick state seen by Update. It starts false, so the first update after a gamepad
        /// is used triggers a visibility refresh.
        /// </summary>
        private bool m_joystickLastUsed = false;
        /// <summary>
        /// Filled by LoadCheckpoint in the constructor and passed on unchanged when a plain world
        /// is loaded in Start.
        /// </summary>
        private ulong m_sessionSize;
        /// <summary>
        /// The online mode combobox is enabled only when both this and m_isMultiplayerEnabled are
        /// true. A plain saved world with no campaign sets this to true.
        /// </summary>
        private bool m_isMultiplayerScenario;
        private bool m_isMultiplayerEnabled;
        /// <summary>
        /// Cache for UseShrinkedMode. It stays null until the property is first read, and is then
        /// fixed for the life of this instance.
        /// </summary>
        private bool? m_useShrinkedMode = null;

        private static readonly int m_maxSaves = 1000;
        private static readonly int m_optimalSpawnDistanceDefault = 16000;

        private static readonly float m_nameBackgroundSizeXOffset = 0.0015f;

        /// <summary>
        /// Controls whose Visible flag UpdateVisibilityForConsoleElements sets from the last input
        /// device: these show only with a gamepad, the next list only with mouse and keyboard.
        /// </summary>
        private List<MyGuiControlBase> m_visibleOnlyForJoystick = new List<MyGuiControlBase>();
        private List<MyGuiControlBase> m_visibleOnlyForPC = new List<MyGuiControlBase>();

        /// <summary>
        /// Layout cursor shared by every row helper below. Each helper places its control at this
        /// point and then moves it right or down.
        /// </summary>
        private Vector2 m_currentPosition = Vector2.Zero;
        private Vector2 m_defaultStartingPosition = Vector2.Zero;
        private string m_imagePath = "";
        private MyBadgeHelper m_myBadgeHelper = new MyBadgeHelper();


        private static readonly float m_pcBackButtonYOffset = -0.003f;


        /// <summary>
        /// Each layout value from here down has a NonWide twin, which RecreateControls copies over
        /// the default when UseShrinkedMode holds. The fields are static and writable, so once
        /// copied, the narrow values stay in place for every later instance in the process.
        /// </summary>
        private static float m_nameBackgroundXOffset = 0.002f;
        private static float m_nameBackgroundXOffsetNonWide = 0f;

        private static float m_descriptionBackgroundYSize = 0.352f;
        private static float m_descriptionBackgroundYSizeNonWide = 0.4115f;

        private static float m_brightYOffset = -0.1f;
        private static float m_brightYOffsetNonWide = -0.09f;

        private static float m_descriptionTextboxYSize = 0.275f;
        private static float m_descriptionTextboxYSizeNonWide = 0.337f;

        private static float m_nameBackgroundOverspill = 0.01f;
        private static float m_nameBackgroundOverspillNonWide = -0.008f;

        private static float m_nameBackgroundYOffset = 0.003f;
        private static float m_nameBackgroundYOffsetNonWide = 0.0021f;

        private static float m_imageWidth = 0.38f;
        private static float m_imageWidthNonWide = 0.3f;

        private static float m_backButtonXOffset = 0f;
        private static float m_backButtonXOffsetNonWide = 0.07f;

        private static Vector2 m_scenarioCategoryStartingPosition = new Vector2(-0.35f, -0.152f);
        private static Vector2 m_scenarioCategoryStartingPositionNonWide = new Vector2(-0.32f, -0.182f);

        public bool UseShrinkedMode 
        {
            get
            {
                // The aspect ratio is read only once per instance, so a resolution change while
                // the screen is open does not switch layouts.
                if(m_useShrinkedMode.HasValue == false)
                {
                    // For example, 1280x1024 gives 1.25, which is below 1.4 and selects the narrow
                    // layout; 1920x1080 gives about 1.78 and keeps the wide one.
                    float aspectRation = MyVideoSettingsManager.CurrentDeviceSettings.BackBufferWidth / (float)MyVideoSettingsManager.CurrentDeviceSettings.BackBufferHeight;
                    m_useShrinkedMode = aspectRation < m_minimalResolutionWidthHeightRatio;
                }

                return m_useShrinkedMode.Value;
            }
        }

        static readonly MyGuiCompositeTexture m_darkBackgroundTexture = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\DarkBlueBackground.png");
        static readonly string m_like = @"Textures\GUI\Icons\Blueprints\like_test.png";
        static readonly string m_dislike = @"Textures\GUI\Icons\Blueprints\dislike_test.png";


        /// <summary>
        /// Maps a checkbox to a predicate that decides whether it is enabled.
        /// EnableDisableCheckboxes re-evaluates every entry after a game mode change, after layout
        /// and on input device changes.
        /// </summary>
        private Dictionary<MyGuiControlCheckbox, Func<bool>> m_enableDisableCheckboxActions = new Dictionary<MyGuiControlCheckbox, Func<bool>>();

        /// <summary>
        /// Builds the advanced settings rows into the same panel and edits the checkpoint settings
        /// by reference.
        /// </summary>
        private MyGuiControlAdvancedSettings m_advancedSettings;

        /// <summary>
        /// worldInfo is dereferenced unconditionally, so it must not be null. workshopItem and cob
        /// may be null, and each null changes which start path and which controls are used.
        /// </summary>
        public MyGuiScreenScenarioSelectionCustomizeScreen(MyWorldInfo worldInfo, MyWorkshopItem workshopItem, bool multiplayerEnabled, MyObjectBuilder_Campaign cob)
            : base(
            backgroundTransition: MySandboxGame.Config.UIBkOpacity,
            guiTransition: MySandboxGame.Config.UIOpacity)
        {
            m_worldInfo = worldInfo;
            m_workshopItem = workshopItem;
            EnabledBackgroundFade = true;
            m_backgroundColor = Color.Transparent;
            m_backgroundFadeColor = Vector4.Zero;
            m_isMultiplayerEnabled = multiplayerEnabled;
            // Chooses the source. A campaign given with a mod folder wins. Otherwise the world's
            // scenario file is looked up as a campaign. Only when both fail is the world treated
            // as a plain save, with its own thumbnail.
            if (cob != null && !string.IsNullOrEmpty(cob.ModFolderPath))
            {
                m_imagePath = Path.Combine(cob.ModFolderPath, cob.ImagePath);
                m_campaignObjectBuilder = cob;
                m_isMultiplayerScenario = m_campaignObjectBuilder.IsMultiplayer;
            }
            else if (!string.IsNullOrEmpty(worldInfo.ScfPath) && (MyCampaignManager.Static.GetCampaign(worldInfo.ScfPath) is MyObjectBuilder_Campaign campaign))
            {
                m_imagePath = Path.Combine(MyFileSystem.ContentPath, campaign.ImagePath);
                m_campaignObjectBuilder = campaign;
                m_isMultiplayerScenario = m_campaignObjectBuilder.IsMultiplayer;
            }
            else
            {
                // A plain world has no campaign flag to consult, so it is treated as
                // multiplayer-capable and uses the session thumbnail as its image.
                m_isMultiplayerScenario = true;
                m_imagePath = Path.Combine(worldInfo.SessionDirectoryPath, MyTextConstants.SESSION_THUMB_NAME_AND_EXTENSION);
            }

            // The checkpoint is the single object the settings controls mutate. It must be loaded
            // before RecreateControls, because nearly every control reads or writes it.
            m_checkpoint = MyLocalCache.LoadCheckpoint(worldInfo.SessionDirectoryPath, out m_sessionSize);

            RecreateControls(true);
        }

        public override string GetFriendlyName()
        {
            return "MyGuiScreenScenarioSelectionCustomizeScreen";
        }

        public override void RecreateControls(bool constructor)
        {
            base.RecreateControls(constructor);

            // Narrow screens overwrite the static layout values with their NonWide twins before
            // any control is sized from them.
            if(UseShrinkedMode)
            {
                m_imageWidth = m_imageWidthNonWide;
                m_scenarioCategoryStartingPosition = m_scenarioCategoryStartingPositionNonWide;
                m_nameBackgroundYOffset = m_nameBackgroundYOffsetNonWide;
                m_nameBackgroundOverspill = m_nameBackgroundOverspillNonWide;

                m_descriptionTextboxYSize = m_descriptionTextboxYSizeNonWide;
                m_brightYOffset = m_brightYOffsetNonWide;
                m_descriptionBackgroundYSize = m_descriptionBackgroundYSizeNonWide;

                m_nameBackgroundXOffset = m_nameBackgroundXOffsetNonWide;
                m_backButtonXOffset = m_backButtonXOffsetNonWide;
            }

            MyGuiControlImage image = new MyGuiControlImage();
            image.SetTexture(m_imagePath);
            // The height follows from the width through m_squaringRatio; for example, with the
            // wide width of 0.38, the height is 0.38 divided by that ratio.
            image.Size = new Vector2(m_imageWidth, m_imageWidth / m_squaringRatio);
            image.Position = m_scenarioCategoryStartingPosition;
            image.BorderEnabled = true;
            image.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            image.BorderSize = 1;

            // Title priority: a non-empty campaign name, then the world's scenario name, then its
            // session name as the last fallback.
            string scenarioName = ((m_campaignObjectBuilder != null && !string.IsNullOrEmpty(m_campaignObjectBuilder.Name))
            ? m_campaignObjectBuilder.Name
            : (string.IsNullOrEmpty(m_worldInfo.ScenarioName) ? m_worldInfo.SessionName : m_worldInfo.ScenarioName));

            m_scenarioNameLabel = new MyGuiControlLabel()
            {
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER
            };
            m_scenarioNameLabel.Position = new Vector2(image.Position.X, image.PositionY + (m_brightYOffset));
            m_scenarioNameLabel.TextEnum = MyStringId.GetOrCompute(scenarioName);
            m_scenarioNameLabel.TextScale = 0.8f * m_textScale;
            m_scenarioNameLabel.SetMaxWidth(m_imageWidth);
            m_scenarioNameLabel.IsAutoEllipsisEnabled = true;
            // Size is taken from the text after the max width and ellipsis are set, so a long
            // title is cut to the image width.
            m_scenarioNameLabel.Size = m_scenarioNameLabel.GetTextSize();

            // The dark strip behind the title is slightly narrower than the image. Its height is
            // the text height plus an overspill, which is negative in the narrow layout and so
            // makes the strip thinner than the text.
            m_nameBackground = new MyGuiControlParent(
                new Vector2(m_scenarioNameLabel.PositionX, m_scenarioNameLabel.PositionY + m_nameBackgroundYOffset),
                new Vector2(image.Size.X - m_nameBackgroundSizeXOffset, m_scenarioNameLabel.Size.Y + m_nameBackgroundOverspill))
            { BackgroundTexture = m_darkBackgroundTexture };

            // image.PositionY plus half the image height is used as the image's lower edge. The
            // description panel starts 0.0125 below it and keeps its top fixed through its top
            // origin alignment.
            m_descriptionBackground = new MyGuiControlParent(new Vector2(image.PositionX, image.PositionY + (image.Size.Y / 2) + 0.0125f), new Vector2(image.Size.X, m_descriptionBackgroundYSize))
            { BackgroundTexture = m_darkBackgroundTexture };
            m_descriptionBackground.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP;
            m_descriptionBackground.BorderEnabled = true;
            m_descriptionBackground.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_descriptionBackground.BorderSize = 1;

            m_nameTextbox = new MyGuiControlTextbox((Vector2?)null, null, 90, null, 0.8f);
            m_nameTextbox.Size = new Vector2(image.Size.X - 0.0125f, m_nameTextbox.Size.Y);
            m_nameTextbox.Position = new Vector2(image.PositionX, image.PositionY + (image.Size.Y / 2) + 0.0375f);
            m_nameTextbox.VisualStyle = MyGuiControlTextboxStyleEnum.Debug;
            // The default session name appends the current time with a colon. CheckIfGameCanBeRun
            // and the save path both turn colons into dashes, so this default passes validation.
            m_nameTextbox.Text = MyTexts.GetString(MyStringId.GetOrCompute(scenarioName)) + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm");

            m_descriptionTextbox = new MyGuiControlMultilineEditableText(null, null, null, "Blue", 0.8f,
                MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, null, true, true, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER);
            m_descriptionTextbox.TextBoxAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP;
            m_descriptionTextbox.Size = new Vector2(image.Size.X - 0.0125f, m_descriptionTextboxYSize);
            // The description box is stacked under the name box: name centre plus half the name
            // height plus a 0.025 gap reaches its top, and adding half its own height gives its
            // centre.
            m_descriptionTextbox.Position = new Vector2(image.PositionX, m_nameTextbox.PositionY + 0.025f + (m_nameTextbox.Size.Y / 2) + (m_descriptionTextbox.Size.Y / 2));
            m_descriptionTextbox.VisualStyle = MyGuiControlMultilineStyleEnum.ScenarioDescription;
            m_descriptionTextbox.TextWrap = true;
            m_descriptionTextbox.TextColor = MyGuiConstants.LABEL_TEXT_COLOR;
            m_descriptionTextbox.TextPadding = new MyGuiBorderThickness(0.01f);
            // Each edit is copied into the checkpoint at once. The length check and Start read
            // m_checkpoint.Description, not the textbox.
            m_descriptionTextbox.TextChanged += (x) => m_checkpoint.Description = m_descriptionTextbox.Text.ToString();
            if (m_workshopItem != null)
            {
                // With a workshop item, the box loses one button height and moves up by half of
                // it. Its top edge stays where it was and its bottom rises by a full button
                // height, which frees a row for the rating controls.
                m_descriptionTextbox.Size = new Vector2(m_descriptionTextbox.Size.X, m_descriptionTextbox.Size.Y - MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE.Y);
                m_descriptionTextbox.PositionY -= MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE.Y / 2;
            }

            m_descriptionTextbox.HasHighlight = true;
            m_descriptionTextbox.OnFocusChanged(true);

            m_descriptionTextbox.CarriageOffset = new Vector2(0.001f, 0f);

            // A localization id takes precedence; the raw description is used only when no id is
            // set.
            if (string.IsNullOrEmpty(m_worldInfo.DescriptionId))
            {
                m_descriptionTextbox.Text = new StringBuilder(m_worldInfo.Description);
            }
            else
            {
                m_descriptionTextbox.Text = new StringBuilder(MyTexts.GetString(MyStringId.GetOrCompute(m_worldInfo.DescriptionId)));
            }

            // The label's Y is the description centre plus half of the original, unshrunk height.
            // After the workshop shrink that lands half a button height below the new bottom, in
            // the middle of the freed row.
            var ratingLabel = new MyGuiControlLabel() { Text = MyTexts.GetString(MyCommonTexts.WorldSettings_Rating), OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, Position = m_descriptionTextbox.Position + new Vector2(-image.Size.X / 2 + 0.00625f, m_descriptionTextboxYSize / 2) };
            var rating = new MyGuiControlRating(maxValue: 10, stepSize: 10)
            {
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER,
                Position = ratingLabel.Position + new Vector2(ratingLabel.Size.X + 0.025f, 0),
                Value = m_workshopItem != null ? (int)Math.Round(m_workshopItem.Score * 10) : 0
            };
            m_workshopItem?.UpdateRating();

            // Both rating handlers dereference m_workshopItem without a check. The buttons are
            // added to Controls only when an item exists, so the handlers can only fire in that
            // case. m_buttonRateDown is read at click time, after it has been assigned.
            m_buttonRateUp = new MyGuiControlButton(new Vector2(image.PositionX + image.Size.X / 2 - m_ratingButtonSize*2 - 0.0125f , rating.PositionY),
                    MyGuiControlButtonStyleEnum.Square,
                    new Vector2(m_ratingButtonSize),
                    originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER,
                    onButtonClick: (x) =>
                    {
                        m_workshopItem.Rate(true);
                        m_workshopItem.ChangeRatingValue(true);
                        x.Checked = true;
                        m_buttonRateDown.Checked = false;
                    });
            // The initial state comes from the user's own rating: 1 checks thumbs up, -1 checks
            // thumbs down, and any other value leaves both unchecked.
            m_buttonRateUp.Checked = m_workshopItem != null ? m_workshopItem.MyRating == 1 : false;
            var rateUpIcon = MakeRateIcon(m_buttonRateUp, m_like);
            rateUpIcon.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER;
            rateUpIcon.Position = m_buttonRateUp.Position + new Vector2(MyGuiConstants.GENERIC_BUTTON_SPACING.X * 3, 0);

            m_buttonRateDown = new MyGuiControlButton(  new Vector2(image.PositionX + image.Size.X / 2 - m_ratingButtonSize - MyGuiConstants.GENERIC_BUTTON_SPACING.X*2.5f , rating.PositionY),
                    MyGuiControlButtonStyleEnum.Square,
                    new Vector2(m_ratingButtonSize),
                    originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER,
                    onButtonClick: (x) =>
                    {
                        m_workshopItem.Rate(false);
                        m_workshopItem.ChangeRatingValue(false);
                        x.Checked = true;
                        m_buttonRateUp.Checked = false;
                    });
            m_buttonRateDown.Checked = m_workshopItem != null ? m_workshopItem.MyRating == -1 : false;
            var rateDownIcon = MakeRateIcon(m_buttonRateDown, m_dislike);
            rateDownIcon.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER;
            rateDownIcon.Position = m_buttonRateDown.Position + new Vector2(MyGuiConstants.GENERIC_BUTTON_SPACING.X * 3, 0);

            var buttonBack = new MyGuiControlButton(
                MyGuiScreenNewGameScenarioSelection.BackLabelPosition + new Vector2(m_backButtonXOffset, 0),
                MyGuiControlButtonStyleEnum.Default,
                text: MyTexts.Get(MyCommonTexts.Back), textScale: 0.8f);
            buttonBack.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            buttonBack.BorderEnabled = true;
            buttonBack.BorderSize = 1;
            buttonBack.ButtonClicked += BackButton_ButtonClicked;
            buttonBack.TextScale = 0.8f;

            // The start button shares the back button's row but is forced to X 0, the horizontal
            // centre.
            m_startButton = new MyGuiControlButton(MyGuiScreenNewGameScenarioSelection.BackLabelPosition,
                MyGuiControlButtonStyleEnum.Default,
                text: MyTexts.Get(MyCommonTexts.Start), textScale: 0.8f);
            m_startButton.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_startButton.BorderEnabled = true;
            m_startButton.BorderSize = 1;
            m_startButton.PositionX = 0;
            m_startButton.Name = "Start";

            m_startButton.ButtonClicked += StartButton_ButtonClicked;
            m_startButton.TextScale = 0.8f;

            m_startConsoleButtonLabel = new MyGuiControlLabel() { Text = MyControllerHelper.GetCodeForControl(MySpaceBindingCreator.CX_GUI, MyControlsGUI.BUTTON_X), OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_RIGHT_AND_VERTICAL_CENTER, Position = m_startButton.Position, TextScale = 1.0f, Visible = MyInput.Static.IsJoystickLastUsed };
            // The label is right-aligned. Its X is the button centre minus half the caption width,
            // minus half the glyph width, plus 0.0055, which puts the gamepad glyph just left of
            // the centred caption.
            m_startConsoleButtonLabel.Position = m_startButton.Position - new Vector2(MyGuiManager.MeasureString(m_startButton.TextFont, m_startButton.Text, m_startButton.TextScale).X / 2, 0) - new Vector2(MyGuiManager.MeasureString(m_startConsoleButtonLabel.Font, m_startConsoleButtonLabel.Text, m_startConsoleButtonLabel.TextScale).X / 2, 0) + new Vector2(0.0055f, 0);
            m_visibleOnlyForJoystick.Add(m_startConsoleButtonLabel);

            // The image-button arrow sits at the left edge of the text back button and cannot take
            // focus. Both back buttons are hidden while a gamepad is in use.
            var buttonPcBack = new MyGuiControlImageButton("Button", new Vector2(buttonBack.PositionX - buttonBack.Size.X / 2, buttonBack.PositionY + m_pcBackButtonYOffset), originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, textScale: 0.8f) { CanHaveFocus = false };
            buttonPcBack.Text = string.Empty;
            buttonPcBack.ApplyStyle(MyGuiScreenNewGameScenarioSelection.StyleLeftButton);
            buttonPcBack.Size = MyGuiScreenNewGameScenarioSelection.SideButtonSize;
            buttonPcBack.ButtonClicked += ButtonLeftPcBack_ButtonClicked;

            m_gamepadHelpLabel = new MyGuiControlLabel();
            m_gamepadHelpLabel.Name = GAMEPAD_HELP_LABEL_NAME;
            m_gamepadHelpLabel.Position = new Vector2(0.3f, 0.4f);
            GamepadHelpTextId = MyCommonTexts.HelpText_Console_Back;

            Controls.Add(m_gamepadHelpLabel);
            Controls.Add(m_descriptionBackground);
            Controls.Add(image);
            Controls.Add(m_nameBackground);
            Controls.Add(m_scenarioNameLabel);
            Controls.Add(m_nameTextbox);
            Controls.Add(m_descriptionTextbox);
            Controls.Add(buttonBack);
            Controls.Add(buttonPcBack);
            Controls.Add(m_startButton);
            Controls.Add(m_startConsoleButtonLabel);

            // The rating row and its buttons exist only for workshop items. This is also what
            // keeps the rating handlers from running with a null item.
            if (m_workshopItem != null)
            {
                Controls.Add(ratingLabel);
                Controls.Add(rating);
                Controls.Add(m_buttonRateUp);
                Controls.Add(m_buttonRateDown);
                Controls.Add(rateUpIcon);
                Controls.Add(rateDownIcon);
            }

            m_visibleOnlyForPC.Add(buttonBack);
            m_visibleOnlyForPC.Add(buttonPcBack);

            CreateBadgeControl();

            // The settings panel is built last, after the header controls, so its scroll panel is
            // added after them.
            RecreateControlsGameSettings();
        }

        private void CreateBadgeControl()
        {
            // An 800 by 160 pixel logo is converted to normalized GUI units through the optimal
            // GUI size and then scaled by 0.6.
            Vector2 logoSize = (new Vector2(800f, 160f) / MyGuiConstants.GUI_OPTIMAL_SIZE) * m_logoScale;
            // The anchor is computed in fullscreen coordinates, and the screen's own position is
            // subtracted to make it relative to this screen. Draw passes the same anchor and
            // offset to DrawGameLogo.
            Vector2 logoPosition = MyGuiManager.ComputeFullscreenGuiCoordinate(MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, 44, 68) + new Vector2(0.46f * m_logoScale, 0.005f) - GetPosition();
            m_badgeWall = new MyGuiControlDlcBadgeWall(logoPosition, logoSize, 0.15f, 5, false);
            // The lambda parameter shadows the field of the same name; inside it, m_badgeWall is
            // the clicked badge, whose DLC page is opened in the shop.
            m_badgeWall.OnClick += (MyGuiControlDlcBadgeWall.MyBadge m_badgeWall) =>
            {
                MyGameService.OpenDlcInShop(m_badgeWall.DLCId);
            };
            m_badgeWall.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP;
            Controls.Add(m_badgeWall);
        }

        private void RecreateControlsGameSettings()
        {
            // The panel starts 0.65 wide and 0 tall. Its height is set only after every row has
            // moved the cursor.
            m_mainSettingsParent = new MyGuiControlParent(null, m_parentSize)
            {
                BackgroundTexture = MyGuiScreenNewGameScenarioSelection.DarkBackgroundTexture
            };
            m_mainSettingsParent.UseRealSizeForDrawScissors = true;
            m_separatorList = new MyGuiControlSeparatorList();
            m_mainSettingsParent.Controls.Add(m_separatorList);

            // Rows are laid out in a frame whose origin is the panel's top-left corner. The 0.025
            // added here and removed after the basic settings pads the caption block.
            m_currentPosition = new Vector2(0f, 0f);
            m_defaultStartingPosition = m_currentPosition;
            m_currentPosition.Y += 0.025f;
            AddCaption(MyCommonTexts.CustomizeScenario_BasicSettings);
            AddBasicSettings();
            m_currentPosition.Y -= 0.025f;

            // The advanced settings continue from the shared cursor, which is passed by reference,
            // add their rows to the same panel, and edit the checkpoint settings in place. Their
            // own online mode event is routed to the same handler as the combobox.
            m_advancedSettings = new MyGuiControlAdvancedSettings(
                m_campaignObjectBuilder,
                m_workshopItem,
                ref m_checkpoint.Settings,
                m_checkpoint.GameMode,
                m_mainSettingsParent,
                ref m_currentPosition);
            m_advancedSettings.OnOnlineModeSelect += OnOnlineModeSelect;


            Controls.Add(m_advancedSettings);

            m_currentPosition.Y += 0.025f;

            // The final cursor Y becomes the panel height, so the scroll panel can scroll exactly
            // over the rows that were created.
            m_mainSettingsParent.Size = new Vector2(m_mainSettingsParent.Size.X, m_currentPosition.Y);
            // This runs once after all rows exist, so every registered predicate sees the initial
            // game mode and settings.
            EnableDisableCheckboxes();

            m_scrollPanel = new MyGuiControlScrollablePanel(m_mainSettingsParent);
            m_scrollPanel.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP;
            m_scrollPanel.ScrollbarVEnabled = true;
            m_scrollPanel.Size = m_scrollPanelSize;
            m_scrollPanel.Position = m_scrollPanelPosition;
            m_scrollPanel.BackgroundTexture = MyGuiConstants.TEXTURE_SCROLLABLE_LIST;
            m_scrollPanel.BorderEnabled = true;
            m_scrollPanel.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_scrollPanel.BorderSize = 1;
            Controls.Add(m_scrollPanel);

            // Children were placed with a top-left origin, so each one is moved by half the panel
            // size, plus an extra 0.0125 to the left. For example, the caption at X 0.325 ends up
            // at X -0.0125.
            foreach (var control in m_mainSettingsParent.Controls)
            {
                control.PositionX -= (m_mainSettingsParent.Size.X / 2 + 0.0125f);
                control.PositionY -= (m_mainSettingsParent.Size.Y / 2);
            }
        }

        /// <summary>
        /// The order is required: the online mode combobox must exist before the max players
        /// slider, because creating the slider fires the combobox's selection handler. Rows appear
        /// top to bottom in this order.
        /// </summary>
        private void AddBasicSettings()
        {
            CreateSurvivalButtons();
            CreateOnlineModeSwitch();
            CreateMaxPlayerSlider();
            CreateAutosaveCheckbox();
            CreateMaxBackupSavesSlider();
            CreateCommunityButton();
            CreateModButton();
        }

        /// <summary>
        /// Each registered predicate sets its checkbox's Enabled flag, and a checkbox that ends up
        /// disabled is also unchecked, so a hidden-off option cannot stay on.
        /// </summary>
        private void EnableDisableCheckboxes()
        {
            foreach (var keyValue in m_enableDisableCheckboxActions)
            {
                keyValue.Key.Enabled = keyValue.Value.Invoke();
                if (!keyValue.Key.Enabled)
                {
                    keyValue.Key.IsChecked = false;
                }
            }
        }

        private void CreateMaxBackupSavesSlider()
        {
            // The slider ranges from 0 to 1000 and uses the custom label position. Its value is
            // narrowed to short when stored. Like every customOnly control, it is disabled for
            // campaigns and workshop items.
            MakeSlider(MySpaceTexts.MaxBackupSaves, 0, m_maxSaves, m_checkpoint.Settings.MaxBackupSaves, MySpaceTexts.ToolTipWorldSettingsMaxBackupSaves, null, true, true, false).ValueChanged += (a) =>
            {
                m_checkpoint.Settings.MaxBackupSaves = (short)a.Value;
            };
        }


        private void CreateCommunityButton()
        {
            // The row exists only for workshop items. MakeButton disables customOnly buttons for
            // such items, which is why the button is re-enabled right after creation.
            if (m_workshopItem == null)
            {
                return;
            }
            MakeLabel(MySpaceTexts.DisplayName_Community, false);
            GoToSector2();
            var buttonCommunity = MakeButton(MySpaceTexts.DisplayName_OpenInCommunity, OnCommunityClick);
            buttonCommunity.Enabled = true;
            m_communityConsoleButtonLabel = new MyGuiControlLabel() { Text = MyControllerHelper.GetCodeForControl(MySpaceBindingCreator.CX_GUI, MyControlsGUI.VIEW), OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_RIGHT_AND_VERTICAL_CENTER, Position = buttonCommunity.Position, TextScale = 0.8f, Visible = MyInput.Static.IsJoystickLastUsed };
            // The button is left-aligned, so its position plus half its width is its centre.
            // Subtracting half the caption width and half the glyph width places the gamepad glyph
            // just left of the centred caption, as with the start button.
            m_communityConsoleButtonLabel.Position = buttonCommunity.Position + new Vector2(buttonCommunity.Size.X / 2, 0) - new Vector2(MyGuiManager.MeasureString(buttonCommunity.TextFont, buttonCommunity.Text, buttonCommunity.TextScale).X / 2, 0) - new Vector2(MyGuiManager.MeasureString(m_communityConsoleButtonLabel.Font, m_communityConsoleButtonLabel.Text, m_communityConsoleButtonLabel.TextScale).X / 2, 0) + new Vector2(0.0055f, 0);
            m_visibleOnlyForJoystick.Add(m_communityConsoleButtonLabel);
            m_mainSettingsParent.Controls.Add(m_communityConsoleButtonLabel);
        }

        private void CreateModButton()
        {
            // Mods can be chosen only when the platform and the feature flag allow it, and never
            // for workshop items. For campaigns, MakeButton still disables the button.
            if (!MyPlatformGameSettings.IsModdingAllowed || !MyFakes.ENABLE_WORKSHOP_MODS || m_workshopItem != null)
            {
                return;
            }
            MakeLabel(MyCommonTexts.WorldSettings_Mods, false);
            GoToSector2();
            MakeButton(MyCommonTexts.CustomizeScenario_ChooseMods, OnModsClick, MySpaceTexts.ToolTipNewGameCustomGame_Mods);
        }

        private void CreateAutosaveCheckbox()
        {
            // The string "5" is formatted into the tooltip text. The checkbox is disabled for
            // campaigns and workshop items because customOnly defaults to true.
            var checkbox = CreateCheckbox(MyCommonTexts.WorldSettings_AutoSave, MyCommonTexts.ToolTipWorldSettingsAutoSave, 5u.ToString());
            checkbox.IsChecked = m_checkpoint.AutoSave;
            checkbox.IsCheckedChanged += (x) => m_checkpoint.AutoSave = x.IsChecked;
        }

        private void CreateSurvivalButtons()
        {
            MakeLabel(MyCommonTexts.WorldSettings_GameMode, false);
            GoToSector2();

            // Creative stays on the label's row with moveToNextLine false, so survival can be
            // placed beside it in sector 3.
            m_creativeButton = MakeButton(MyCommonTexts.WorldSettings_GameModeCreative, OnGameModeClick, MySpaceTexts.ToolTipWorldSettingsModeCreative, moveToNextLine: false);
            m_creativeButton.TextScale = 0.8f;
            m_creativeButton.BorderSize = 1;
            m_creativeButton.BorderEnabled = true;
            m_creativeButton.BorderColor = MyGuiConstants.HIGHLIGHT_BACKGROUND_COLOR;
            m_creativeButton.IsAutoEllipsisEnabled = true;
            m_creativeButton.CanHaveFocus = false;
            m_creativeButton.CanFocusChildren = false;
            // These buttons form the first row, so when a gamepad focuses one, the panel scrolls
            // back to the top to keep it visible.
            m_creativeButton.FocusChanged += (x, y) =>
            {
                if (x.HasFocus && MyInput.Static.IsJoystickLastUsed)
                {
                    m_scrollPanel.SetVerticalScrollbarValue(0);
                }
            };

            // Raising the click runs OnGameModeClick, which highlights the button and re-enables
            // it even when MakeButton disabled it. At this point m_survivalButton is still null,
            // and that handler checks for it.
            if (m_checkpoint.GameMode == MyGameModeEnum.Creative)
            {
                m_creativeButton.RaiseButtonClicked();
            }

            GoToSector3_Buttons();

            m_survivalButton = MakeButton(MyCommonTexts.WorldSettings_GameModeSurvival, OnGameModeClick, MySpaceTexts.ToolTipWorldSettingsModeSurvival);
            m_survivalButton.TextScale = 0.8f;
            m_survivalButton.BorderSize = 1;
            m_survivalButton.BorderEnabled = true;
            m_survivalButton.BorderColor = MyGuiConstants.HIGHLIGHT_BACKGROUND_COLOR;
            m_survivalButton.IsAutoEllipsisEnabled = true;
            m_survivalButton.CanHaveFocus = false;
            m_survivalButton.Name = "Survival";
            m_survivalButton.CanFocusChildren = false;
            m_survivalButton.FocusChanged += (x, y) =>
            {
                if (x.HasFocus && MyInput.Static.IsJoystickLastUsed)
                {
                    m_scrollPanel.SetVerticalScrollbarValue(0);
                }
            };

            // If the checkpoint mode is neither creative nor survival, neither button is clicked
            // and neither is highlighted.
            if (m_checkpoint.GameMode == MyGameModeEnum.Survival)
            {
                m_survivalButton.RaiseButtonClicked();
            }
        }

        private void CreateMaxPlayerSlider()
        {
            // The slider ranges from 1 to the lobby maximum and starts at that maximum. MakeSlider
            // sets the value before this subscription exists.
            m_maxPlayersSlider = MakeSlider(MyCommonTexts.MaxPlayers, 1, MyMultiplayerLobby.MAX_PLAYERS, MyMultiplayerLobby.MAX_PLAYERS, MySpaceTexts.ToolTipWorldSettingsMaxPlayer, null, true);
            m_maxPlayersSlider.ValueChanged += (a) =>
            {
                m_checkpoint.MaxPlayers = (short)a.Value;
            };
            // The handler is called by hand so that MaxPlayers is written to the checkpoint now;
            // setting Value inside MakeSlider ran before the handler was attached.
            m_maxPlayersSlider.ValueChanged(m_maxPlayersSlider);
            // Only now does m_maxPlayersSlider exist, so the selection handler can safely apply
            // the offline or online rules to it.
            m_onlineMode.TriggerItemSelected();
        }

        private void CreateOnlineModeSwitch()
        {
            m_onlineMode = MakeComboBox(MyCommonTexts.WorldSettings_OnlineMode, tooltipId: MySpaceTexts.ToolTipWorldSettingsOnlineMode, tooltipArgs: MySession.GameServiceDisplayName, customOnly: false);
            m_onlineMode.AddItem((int)MyOnlineModeEnum.OFFLINE, MyCommonTexts.WorldSettings_OnlineModeOffline);
            // Without lobby discovery or with multiplayer turned off, only Offline is offered and
            // selected.
            if (MyGameService.LobbyDiscovery.Supported && m_isMultiplayerEnabled)
            {
                m_onlineMode.AddItem((int)MyOnlineModeEnum.PRIVATE, MyCommonTexts.WorldSettings_OnlineModePrivate);
                m_onlineMode.AddItem((int)MyOnlineModeEnum.FRIENDS, MyCommonTexts.WorldSettings_OnlineModeFriends);
                m_onlineMode.AddItem((int)MyOnlineModeEnum.PUBLIC, MyCommonTexts.WorldSettings_OnlineModePublic);

                // A campaign that allows offline play always opens on Offline, whatever mode the
                // checkpoint recorded.
                if (m_campaignObjectBuilder != null && m_campaignObjectBuilder.IsOfflineEnabled)
                {
                    m_onlineMode.SelectItemByIndex(0);
                }
                else
                {
                    // Items were added as Offline, Private, Friends, Public, so indices 0 to 3
                    // match those modes. Any other mode falls back to Offline.
                    switch (m_checkpoint.OnlineMode)
                    {
                        case MyOnlineModeEnum.OFFLINE:
                            m_onlineMode.SelectItemByIndex(0);
                            break;
                        case MyOnlineModeEnum.PRIVATE:
                            m_onlineMode.SelectItemByIndex(1);
                            break;
                        case MyOnlineModeEnum.FRIENDS:
                            m_onlineMode.SelectItemByIndex(2);
                            break;
                        case MyOnlineModeEnum.PUBLIC:
                            m_onlineMode.SelectItemByIndex(3);
                            break;
                        default:
                            m_onlineMode.SelectItemByIndex(0);
                            break;
                    }
                }
            }
            else
            {
                m_onlineMode.SelectItemByIndex(0);
            }

            m_onlineMode.Enabled = m_isMultiplayerScenario && m_isMultiplayerEnabled;
            // The handler is attached after the initial selection, so those SelectItemByIndex
            // calls do not reach it while m_maxPlayersSlider is still null.
            m_onlineMode.ItemSelected += OnOnlineModeSelect;
            m_onlineMode.OnFocusChanged(true);
        }

        /// <summary>
        /// This handler runs on combobox selection, on the advanced settings event and through
        /// TriggerItemSelected. Because the keys were added as enum values, the selected key casts
        /// straight back to the online mode.
        /// </summary>
        void OnOnlineModeSelect()
        {
            var isOffline = m_onlineMode.GetSelectedKey() == (int)MyOnlineModeEnum.OFFLINE;
            m_checkpoint.OnlineMode = (MyOnlineModeEnum)m_onlineMode.GetSelectedKey();
            // This overrides MakeSlider's customOnly disabling. Offline forces 1 player with the
            // slider disabled; online restores the lobby maximum and enables the slider only when
            // more than 2 players are possible.
            m_maxPlayersSlider.Enabled = !isOffline && MyMultiplayerLobby.MAX_PLAYERS > 2;
            m_maxPlayersSlider.Value = isOffline ? 1 : MyMultiplayerLobby.MAX_PLAYERS;

            // m_advancedSettings is still null on the first call, made from CreateMaxPlayerSlider,
            // so this block is skipped then.
            if (m_advancedSettings?.OptimalSpawnDistanceSlider != null)
            {
                var isMP = (MyOnlineModeEnum)m_onlineMode.GetSelectedKey() != MyOnlineModeEnum.OFFLINE;
                // Only an online plain world gets an adjustable spawn distance. The default is
                // divided by 100 for the slider, so 16000 becomes 160. All other cases pin the
                // slider to its minimum and lock it.
                if (isMP && m_campaignObjectBuilder == null && m_workshopItem == null)
                {
                    m_advancedSettings.OptimalSpawnDistanceSlider.Enabled = true;
                    m_advancedSettings.OptimalSpawnDistanceSlider.Value = m_optimalSpawnDistanceDefault / 100.0f;
                }
                else
                {
                    m_advancedSettings.OptimalSpawnDistanceSlider.Value = m_advancedSettings.OptimalSpawnDistanceSlider.MinValue;
                    m_advancedSettings.OptimalSpawnDistanceSlider.Enabled = false;
                }
            }

            // A null limit means the platform sets no cap, and the counts are left alone.
            var maxSpawn = isOffline ? MyPlatformGameSettings.OFFLINE_TOTAL_PCU_MAX : MyPlatformGameSettings.LOBBY_TOTAL_PCU_MAX;
            if (maxSpawn != null)
            {
                // Going offline raises a value that sits exactly at the lobby cap to the offline
                // cap. Going online clamps anything above the lobby cap and warns; for example,
                // with a cap of 50000, a value of 80000 becomes 50000.
                if (isOffline && m_checkpoint.Settings.TotalPCU == MyPlatformGameSettings.LOBBY_TOTAL_PCU_MAX)
                {
                    m_checkpoint.Settings.TotalPCU = maxSpawn.Value;
                }
                else if (!isOffline && m_checkpoint.Settings.TotalPCU > maxSpawn)
                {
                    m_checkpoint.Settings.TotalPCU = maxSpawn.Value;
                    MyGuiSandbox.Show(MyCommonTexts.MessageBoxTextBlockLimitsInMP, MyCommonTexts.MessageBoxCaptionWarning, MyMessageBoxStyleEnum.Info);
                }
            }
        }

        void OnGameModeClick(MyGuiControlButton button)
        {
            // Any button that is not the creative button counts as survival.
            var gameMode = button == m_creativeButton ? MyGameModeEnum.Creative : MyGameModeEnum.Survival;
            if (m_checkpoint != null)
            {
                m_checkpoint.GameMode = gameMode;
                // Copy and paste is turned on in creative and off in survival.
                m_checkpoint.Settings.EnableCopyPaste = button == m_creativeButton;
            }

            m_advancedSettings?.ChangeGameMode(gameMode);

            button.ForceHighlight = true;
            button.OnFocusChanged(false);
            button.Size = MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE;
            button.Enabled = true;

            // During construction, the creative click runs before the survival button exists, so
            // the other button may be null.
            var unselectedButton = (button == m_creativeButton ? m_survivalButton : m_creativeButton);
            if (unselectedButton != null)
            {
                unselectedButton.BackgroundTexture = MyGuiConstants.TEXTURE_RECTANGLE_DARK;
                unselectedButton.CustomStyle = null;
                unselectedButton.OnFocusChanged(false);
                unselectedButton.Checked = false;
                unselectedButton.HasHighlight = false;
                unselectedButton.ForceHighlight = false;
            }

            // Checkboxes whose predicates depend on the game mode are re-evaluated after each
            // switch.
            EnableDisableCheckboxes();
        }

        private bool CheckIfGameCanBeRun()
        {
            // Colons are mapped to dashes first, as the save path does, so a colon alone never
            // counts as invalid.
            bool containsInvalidSymbol = m_checkpoint.SessionName.Replace(':', '-').IndexOfAny(MyUtils.GetFixedInvalidFileNameChars()) >= 0;
            // Names must be 5 to 90 characters long after passing the symbol test. An invalid
            // symbol is reported ahead of the length; for example, "Ab:c" passes the symbol test
            // and is reported as too short.
            if (containsInvalidSymbol || m_checkpoint.SessionName.Length < 5 || m_checkpoint.SessionName.Length > 90)
            {
                MyStringId id;
                if (containsInvalidSymbol)
                {
                    id = MyCommonTexts.ErrorNameInvalid;
                }
                else if (m_checkpoint.SessionName.Length < 5)
                {
                    id = MyCommonTexts.ErrorNameTooShort;
                }
                else
                {
                    id = MyCommonTexts.ErrorNameTooLong;
                }

                MyGuiScreenMessageBox messageBox = MyGuiSandbox.CreateMessageBox
                (
                    messageBoxStyle: MyMessageBoxStyleEnum.Error,
                    buttonType: MyMessageBoxButtonsType.OK,
                    messageText: MyTexts.Get(id),
                    messageCaption: MyTexts.Get(MyCommonTexts.MessageBoxCaptionError)
                );

                messageBox.SkipTransition = true;
                messageBox.InstantClose = false;
                MyGuiSandbox.AddScreen(messageBox);
                return false;
            }

            // The description may be up to 7999 characters; anything longer is refused.
            if (m_checkpoint.Description.Length > 7999)
            {
                MyGuiScreenMessageBox messageBox = MyGuiSandbox.CreateMessageBox
                (
                    messageBoxStyle: MyMessageBoxStyleEnum.Error,
                    buttonType: MyMessageBoxButtonsType.OK,
                    messageText: MyTexts.Get(MyCommonTexts.ErrorDescriptionTooLong),
                    messageCaption: MyTexts.Get(MyCommonTexts.MessageBoxCaptionError)
                );

                messageBox.SkipTransition = true;
                messageBox.InstantClose = false;
                MyGuiSandbox.AddScreen(messageBox);
                return false;
            }

            // Any online mode needs an active game service; offline worlds skip this check.
            if (m_checkpoint.OnlineMode != MyOnlineModeEnum.OFFLINE && !MyGameService.IsActive)
            {
                MyGuiScreenMessageBox messageBox = MyGuiSandbox.CreateMessageBox
                (
                    messageBoxStyle: MyMessageBoxStyleEnum.Error,
                    buttonType: MyMessageBoxButtonsType.OK,
                    messageText: MyTexts.Get(MyCommonTexts.ErrorStartSessionNoUser),
                    messageCaption: MyTexts.Get(MyCommonTexts.MessageBoxCaptionError)
                    );

                messageBox.SkipTransition = true;
                messageBox.InstantClose = false;
                MyGuiSandbox.AddScreen(messageBox);
                return false;
            }
            return true;
        }

        private void StartButton_ButtonClicked(MyGuiControlButton obj)
        {
            var sessionName = m_nameTextbox.Text;

            // An empty name falls back to the scenario name plus a dash-separated time, which
            // avoids colons entirely.
            if (string.IsNullOrEmpty(m_nameTextbox.Text))
            {
                sessionName = MyTexts.GetString(MyStringId.GetOrCompute(m_worldInfo.ScenarioName)) + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm");
            }

            // The name is written to the checkpoint before validation, because CheckIfGameCanBeRun
            // reads it from there.
            m_checkpoint.SessionName = sessionName;

            if (!CheckIfGameCanBeRun())
            {
                return;
            }

            bool isSaved = false;
            // Only non-campaign starts check for an existing save; campaigns go straight to Start.
            if (m_campaignObjectBuilder == null)
            {
                // The lookup maps colons to dashes as Start does, then strips invalid characters,
                // which is the folder the save would collide with.
                var savePath = MyLocalCache.GetSessionSavesPath(MyUtils.StripInvalidChars(sessionName.Replace(':', '-')));
                if (MySandboxGame.Config.UseCloudToSaveGame)
                {
                    // A null cloud file list makes the lifted comparison false, so a failed lookup
                    // counts as no existing save.
                    isSaved = MyGameService.GetCloudFiles(MyCloudHelper.LocalToCloudWorldPath(savePath))?.Count > 0;
                }
                else
                {
                    isSaved = Directory.Exists(savePath);
                }
            }

            // When a save already exists, the start runs only after the user confirms overwriting
            // it.
            if (isSaved)
            {
                MyGuiSandbox.AddScreen(MyGuiSandbox.CreateMessageBox(
                    MyMessageBoxStyleEnum.Error,
                    MyMessageBoxButtonsType.YES_NO,
                    MyTexts.Get(MyCommonTexts.MessageBoxTextWorldExistsDownloadOverwrite),
                    MyTexts.Get(MyCommonTexts.MessageBoxCaptionPleaseConfirm),
                    callback: delegate (MyGuiScreenMessageBox.ResultEnum callbackReturn)
                {
                    if (callbackReturn == MyGuiScreenMessageBox.ResultEnum.YES)
                    {
                        Start();
                    }
                }));
            }
            else
            {
                Start();
            }
        }

        private void Start()
        {
            // Campaigns, workshop items and plain worlds each start differently, tried in that
            // order. A workshop item paired with a campaign uses the campaign path.
            if (m_campaignObjectBuilder != null)
            {
                if (!MyGuiScreenNewGameScenarioSelection.WasCampaignStarted(m_worldInfo.SessionName))
                {
                    MyGuiScreenNewGameScenarioSelection.CampaignStarted(m_campaignObjectBuilder.Name);
                }
                m_campaignObjectBuilder.SavefileName = m_checkpoint.SessionName;
                m_campaignObjectBuilder.Description = m_checkpoint.Description;
                // Single-player campaigns are forced offline, which also makes preferOnline false
                // below.
                if (!m_campaignObjectBuilder.IsMultiplayer)
                {
                    m_checkpoint.OnlineMode = MyOnlineModeEnum.OFFLINE;
                }
                    
                StartScenario(m_campaignObjectBuilder, m_checkpoint.OnlineMode != MyOnlineModeEnum.OFFLINE);
            }
            else if (m_workshopItem != null)
            {
                MyGuiScreenNewGameScenarioSelection.CreateCommunityWorldInstance(m_checkpoint.OnlineMode, m_workshopItem, true, m_checkpoint.MaxPlayers, m_checkpoint.SessionName, m_checkpoint.Description);
            }
            else
            {
                // The callback runs after the session has loaded. It renames the session and
                // points it at a new folder under the saves path, so the original world is not
                // overwritten.
                MySessionLoader.LoadSingleplayerSession(m_checkpoint, m_worldInfo.SessionDirectoryPath, m_sessionSize, delegate
                {
                    MySession.Static.Name = m_checkpoint.SessionName;
                    MySession.Static.Description = m_checkpoint.Description;
                    // Colons become dashes here, matching the validation and the existing-save
                    // lookup; for example, "Base 10:30" becomes the folder "Base 10-30".
                    string text = Path.Combine(MyFileSystem.SavesPath, m_checkpoint.SessionName.Replace(':', '-'));
                    MySession.Static.CurrentPath = text;
                    MyAsyncSaving.DelayedSaveAfterLoad(text);
                });
            }
        }

        private void StartScenario(MyObjectBuilder_Campaign scenario, bool preferOnline)
        {
            var progressScreen = new MyGuiScreenProgress(
                MyTexts.Get(MySpaceTexts.ProgressScreen_LoadingWorld));
            MyScreenManager.AddScreen(progressScreen);

            // The scenario runs on a background task, and the progress screen is closed in the
            // completion callback.
            Parallel.StartBackground(() => StartScenarioInternal(scenario, preferOnline), () =>
            {
                progressScreen.CloseScreen();
            });
        }

        /// <summary>
        /// Runs on a background thread. That is why message boxes are posted back through Invoke
        /// and why this code may block while it waits for permissions.
        /// </summary>
        private void StartScenarioInternal(MyObjectBuilder_Campaign scenario, bool preferOnline)
        {
            // Runs the campaign with the checkpoint's mode when b is true and offline otherwise,
            // so a refused permission falls back to an offline start.
            void Run(bool b)
            {
                MyStringId result;
                if (MyCloudHelper.IsError(MyCampaignManager.Static.RunNewCampaign(scenario.Name, b ? m_checkpoint.OnlineMode : MyOnlineModeEnum.OFFLINE, m_checkpoint.MaxPlayers, MyPlatformGameSettings.CONSOLE_COMPATIBLE), out result))
                {
                    MySandboxGame.Static.Invoke(() =>
                    {
                        var messageBox = MyGuiSandbox.CreateMessageBox(
                        MyMessageBoxStyleEnum.Error,
                        MyMessageBoxButtonsType.OK,
                        MyTexts.Get(result),
                        MyTexts.Get(MyCommonTexts.MessageBoxCaptionError));
                        messageBox.SkipTransition = true;
                        messageBox.InstantClose = false;
                        MyGuiSandbox.AddScreen(messageBox);
                    }, "MessageBox");
                }
            }

            // The campaign must be switched before RunNewCampaign is called with its name.
            MyCampaignManager.Static.SwitchCampaign(scenario.Name, scenario.IsVanilla, scenario.PublishedFileId, scenario.PublishedServiceName, scenario.ModFolderPath, MyPlatformGameSettings.CONSOLE_COMPATIBLE);

            if (!preferOnline
                || !MyGameService.IsActive)
            {
                Run(false);
            }
            else
            {
                // Online permission is requested first and UGC only if that is granted; both must
                // be granted. Each branch sets done to 1, and only then is granted read.
                bool granted = false;
                int done = 0;

                MyGameService.Service.RequestPermissions(Permissions.Online, false, (x) =>
                {
                    if (x == true)
                    {
                        MyGameService.Service.RequestPermissions(Permissions.UGC, false, (ugcGranted) =>
                        {
                            granted = ugcGranted;
                            Interlocked.Exchange(ref done, 1);
                        });
                    }
                    else
                    {
                        granted = false;
                        Interlocked.Exchange(ref done, 1);
                    }
                });

                // Blocks this background thread until one of the permission callbacks sets done.
                WaitFor(ref done);

                Run(granted);
            }
        }

        private void WaitFor(ref int done)
        {
            // CompareExchange with 0 and 0 reads the flag atomically without changing it, and the
            // loop sleeps 10 ms between reads.
            while (Interlocked.CompareExchange(ref done, 0, 0) == 0)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The image-button arrow and the text back button both end in Canceling.
        /// </summary>
        private void ButtonLeftPcBack_ButtonClicked(MyGuiControlImageButton obj)
        {
            BackButton_ButtonClicked(null);
        }

        private void BackButton_ButtonClicked(MyGuiControlButton obj)
        {
            Canceling();
        }

        private void OnModsClick(object sender)
        {
            MyGuiControlButton control = sender as MyGuiControlButton;
            // The mods screen gets the checkpoint's own mod list, so changes made there go into
            // this world.
            if (control != null && control.Enabled)
            {
                MyGuiSandbox.AddScreen(new MyGuiScreenMods(m_checkpoint.Mods));
            }
            else
            {
                MyGuiSandbox.AddScreen(MyGuiSandbox.CreateMessageBox(
                    MyMessageBoxStyleEnum.Error,
                    MyMessageBoxButtonsType.OK,
                    MyTexts.Get(MyCommonTexts.WorldSettings_ModsNeedExperimental),
                    MyTexts.Get(MyCommonTexts.MessageBoxCaptionError), callback: null));
            }
        }

        private void OnCommunityClick(object sender)
        {
            if (m_workshopItem != null)
            {
                // This is reached with a null sender from the gamepad View control and does
                // nothing without a workshop item.
                MyGuiSandbox.OpenUrlWithFallback(m_workshopItem.GetItemUrl(), $"{m_workshopItem.ServiceName} Workshop");
            }
        }

        private void AddCaption(MyStringId caption)
        {
            // The caption is centred on the panel width. Starting from the 0.025 set by the
            // caller, it sits at Y 0.05. The separator then goes at Y 0.075, 0.575 wide from X
            // 0.025, and two line breaks plus 0.025 leave the cursor at 0.125.
            m_currentPosition = new Vector2(m_defaultStartingPosition.X + m_mainSettingsParent.Size.X / 2, m_currentPosition.Y + 0.025f);
            var label = new MyGuiControlLabel(m_currentPosition, null, MyTexts.GetString(caption), null, 1.2f, font: MyFontEnum.Blue, originAlign: MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER, addScale: 0.7f, maxWidth: m_parentSize.X);
            m_mainSettingsParent.Controls.Add(label);
            m_currentPosition.Y += 0.025f;
            m_currentPosition.X = m_defaultStartingPosition.X + 0.025f;
            m_separatorList.AddHorizontal(m_currentPosition, m_mainSettingsParent.Size.X - 0.075f, m_lineHeight);
            GoToNextLine();
            GoToNextLine();
            m_currentPosition.Y += 0.025f;
        }

        private void MakeLabel(MyStringId textEnum, bool moveToNextLine = true, bool moveToStartOfLine = true)
        {
            // Labels normally start at the left margin of 0.025. Passing false continues from the
            // current X, as checkboxes in sector 3 do.
            if (moveToStartOfLine)
            {
                m_currentPosition.X = m_defaultStartingPosition.X + 0.025f;
            }
            var label = new MyGuiControlLabel(m_currentPosition, null, MyTexts.GetString(textEnum), null, 0.8f, font: MyFontEnum.Blue, originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, addScale: 0.7f, maxWidth: m_maxLabelWidth);
            label.DrawAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER;
            label.RecalculateSize();
            m_mainSettingsParent.Controls.Add(label);
            // Moving on wraps to a new row below the label; otherwise the cursor steps right past
            // the label and one spacing.
            if (moveToNextLine)
            {
                m_currentPosition.Y += label.Size.Y;
                GoToNextLine();
            }
            else
            {
                m_currentPosition.X += label.Size.X + MyGuiConstants.GENERIC_BUTTON_SPACING.X;
            }
        }

        private MyGuiControlCombobox MakeComboBox(MyStringId labelText, MyStringId? tooltipId = null, string tooltipArgs = null, bool customOnly = true)
        {
            MakeLabel(labelText, false);
            GoToSector2();
            // The combobox spans two button widths plus one spacing, plus a small extra, so it
            // lines up with the paired buttons in other rows.
            var control = new MyGuiControlCombobox(m_currentPosition, new Vector2(MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE.X*2 + MyGuiConstants.GENERIC_BUTTON_SPACING.X + m_comboboxXSizeOffset, MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE.Y),
                originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, textScale: 0.7f);
            CorrectPositioningOfSector2Elements(control);

            if (tooltipId != null)
            {
                control.SetToolTip(string.Format(MyTexts.GetString(tooltipId.Value), tooltipArgs));
            }

            // customOnly controls are disabled for campaigns and workshop items, so their
            // predefined settings cannot be edited.
            if (customOnly)
            {
                if (m_campaignObjectBuilder != null || m_workshopItem != null)
                {
                    control.Enabled = false;
                }
            }

            control.PositionX += m_comboboxXOffset;
            m_mainSettingsParent.Controls.Add(control);
            m_currentPosition.Y += control.Size.Y;
            GoToNextLine();
            return control;
        }

        private MyGuiControlButton MakeButton(MyStringId textEnum, Action<MyGuiControlButton> onClick, MyStringId? tooltipId = null, string tooltipArgs = null, bool addSpacing = false, bool moveToNextLine = true, bool customOnly = true)
        {
            if (addSpacing)
            {
                m_currentPosition.X += MyGuiConstants.GENERIC_BUTTON_SPACING.X;
            }

            // The button is lifted by the label border height, and a null onClick is tolerated.
            // Its auto ellipsis truncates captions that do not fit the fixed size.
            var control = new MyGuiControlButton(new Vector2(m_currentPosition.X, m_currentPosition.Y - MyGuiConstants.MULTILINE_LABEL_BORDER.Y), MyGuiControlButtonStyleEnum.ControlSetting,
                originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER,
                text: new StringBuilder(MyTexts.GetString(textEnum)), onButtonClick: a => onClick?.Invoke(a), size: MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE, textScale: 0.8f, isAutoEllipsisEnabled: true);
            m_mainSettingsParent.Controls.Add(control);
            if (moveToNextLine)
            {
                m_currentPosition.Y += control.Size.Y;
                GoToNextLine();
            }
            else
            {
                m_currentPosition.X += control.Size.X + MyGuiConstants.GENERIC_BUTTON_SPACING.X;
            }

            // Disabling happens after placement, so a disabled button still takes its space in the
            // layout.
            if (customOnly)
            {
                if (m_campaignObjectBuilder != null || m_workshopItem != null)
                {
                    control.Enabled = false;
                }
            }

            if (tooltipId != null)
            {
                control.SetToolTip(string.Format(MyTexts.GetString(tooltipId.Value), tooltipArgs));
            }

            return control;
        }

        private MyGuiControlSlider MakeSlider(MyStringId labelText, float min, float max, float defaultValue, MyStringId? tooltipId = null, string tooltipArgs = null, bool intValues = true, bool customLabelPosition = false, bool customLabelText = false, bool customOnly = true)
        {
            MakeLabel(labelText, false);
            GoToSector2();
            // The "{0}" label with zero decimals shows the current value as a whole number next to
            // the slider.
            var control = new MyGuiControlSlider(m_currentPosition, min, max, MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE.X*2 + MyGuiConstants.GENERIC_BUTTON_SPACING.X, labelText: "{0}", labelDecimalPlaces: 0, labelScale: 0.8f, labelSpaceWidth: 0.028f, originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, intValue: intValues, showIntValue: true);
            if (tooltipId != null)
            {
                control.SetToolTip(string.Format(MyTexts.GetString(tooltipId.Value), tooltipArgs));
            }
            // A custom label position narrows the slider by 0.04 and moves its label right by the
            // same amount, so the total row width stays unchanged.
            if (customLabelPosition)
            {
                control.Size = new Vector2(control.Size.X - m_sliderXSizeOffsetForCustomLabel, control.Size.Y);
                control.CustomLabelPosition = customLabelPosition;
                control.Label.PositionX += m_sliderXSizeOffsetForCustomLabel;
            }
            control.CustomLabelText = customLabelText;
            CorrectPositioningOfSector2Elements(control);
            control.PositionX += m_sliderXOffset;
            // The value is set before the caller can attach ValueChanged, which is why callers
            // that need the initial write invoke it themselves.
            control.Value = defaultValue;
            m_currentPosition.Y += control.Size.Y;
            // The row advance is trimmed by a fixed amount so that slider rows sit tighter than
            // their control height.
            m_currentPosition.Y -= 0.008333334f;
            m_mainSettingsParent.Controls.Add(control);
            GoToNextLine();
            if (customOnly)
            {
                if (m_campaignObjectBuilder != null || m_workshopItem != null)
                {
                    control.Enabled = false;
                }
            }

            return control;
        }

        private MyGuiControlCheckbox CreateCheckbox(MyStringId labelId, MyStringId? tooltipId = null, string tooltipArgs = null, bool customOnly = true, bool isChecked = false, Action<MyGuiControlCheckbox> isCheckedChanged = null, bool goToNextLine = true, Func<bool> isEnabled = null, bool experimentalForEnabled = false, bool experimentalForDisabled = false)
        {
            var control = new MyGuiControlCheckbox(originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER);
            // While the cursor is at or left of sector 2, the label starts a new row and the
            // checkbox goes into sector 2. Further right, the label follows on and the checkbox
            // goes into sector 3.
            MakeLabel(labelId, false, (m_currentPosition.X <= GetSector2Start()));
            if (m_currentPosition.X <= GetSector2Start())
            {
                GoToSector2();
            }
            else
            {
                // A sector 3 checkbox is the last item on its row, so the line always advances,
                // whatever the caller asked for.
                goToNextLine = true;
                GoToSector3_Checkboxes();
            }
            control.IsChecked = isChecked;
            control.Position = new Vector2(m_currentPosition.X + m_checkboxXOffset, m_currentPosition.Y);
            control.IsCheckedChanged += isCheckedChanged;
            m_currentPosition.X += control.Size.X + 0.0125f;
            m_mainSettingsParent.Controls.Add(control);
            CorrectPositioningOfSector2Elements(control);
            if (goToNextLine)
            {
                m_currentPosition.Y += control.Size.Y + m_checkboxLineOffset;
                GoToNextLine();
            }

            if (customOnly)
            {
                if (m_campaignObjectBuilder != null || m_workshopItem != null)
                {
                    control.Enabled = false;
                }
            }

            if (tooltipId != null)
            {
                control.SetToolTip(string.Format(MyTexts.GetString(tooltipId.Value), tooltipArgs));
            }

            if (isEnabled != null)
            {
                // Each call creates a new control, so the dictionary never receives a duplicate
                // key.
                m_enableDisableCheckboxActions.Add(control, isEnabled);
            }
            if (experimentalForEnabled && !MySandboxGame.Config.ExperimentalMode)
            {
                MyVisualScriptLogicProvider.SetEnabledByExperimental(control);
            }

            if (experimentalForDisabled && !MySandboxGame.Config.ExperimentalMode)
            {
                MyVisualScriptLogicProvider.SetDisabledByExperimental(control);
            }

            return control;
        }

        private MyGuiControlImage MakeRateIcon(MyGuiControlButton button, string texture)
        {
            // The button becomes 4/3 as tall as it is wide, and the icon takes 0.6 of that size.
            // The icon takes on the highlight colour while the button is highlighted.
            var rateUpIcon = new MyGuiControlImage(textures: new string[] { texture }, originAlign: MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER);
            AdjustButtonForIcon(button, rateUpIcon);
            rateUpIcon.Size = button.Size * 0.6f;
            return rateUpIcon;
        }

        private void CorrectPositioningOfSector2Elements(MyGuiControlBase element)
        {
            // Sector 2 controls move up a quarter of their height and left one spacing to line up
            // with their labels.
            element.PositionY -= element.Size.Y / 4;
            element.PositionX -= MyGuiConstants.GENERIC_BUTTON_SPACING.X;
        }

        private void GoToNextLine()
        {
            // Each line break adds 0.0125 and returns to the row's left edge.
            m_currentPosition.Y += 0.0125f;
            m_currentPosition.X = m_defaultStartingPosition.X;
        }

        private void GoToSector1()
        {
            m_currentPosition.X = m_defaultStartingPosition.X;
        }

        private void GoToSector2()
        {
            m_currentPosition.X = GetSector2Start();
        }

        private void GoToSector3_Buttons()
        {
            GoToSector2();
            // Sector 3 for buttons starts one button width and two spacings past sector 2, so the
            // second button sits beside the first.
            m_currentPosition.X += MyGuiConstants.WORLD_SETTINGS_BUTTON_SIZE.X + MyGuiConstants.GENERIC_BUTTON_SPACING.X*2;
        }

        private void GoToSector3_Checkboxes()
        {
            GoToSector2();
            // Sector 3 for checkboxes lies past a second label column: the 0.025 margin, a full
            // label width and a small gap after sector 2.
            m_currentPosition.X += 0.025f + m_maxLabelWidth + m_checkboxSector3XOffset;
        }

        private float GetSector2Start()
        {
            // Sector 2 starts after the 0.025 margin, the 0.22 maximum label width and one
            // spacing, so labels capped at that width never overlap the controls.
            return m_defaultStartingPosition.X + 0.025f + m_maxLabelWidth + MyGuiConstants.GENERIC_BUTTON_SPACING.X;
        }

        private void AdjustButtonForIcon(MyGuiControlButton button, MyGuiControlImage icon)
        {
            button.Size = new Vector2(button.Size.X, button.Size.X * 4 / 3);
            button.HighlightChanged += (x) => icon.ColorMask = x.HasHighlight ? MyGuiConstants.HIGHLIGHT_TEXT_COLOR : Vector4.One;
        }

        private void UpdateVisibilityForConsoleElements()
        {
            foreach (var control in m_visibleOnlyForJoystick)
            {
                control.Visible = MyInput.Static.IsJoystickLastUsed;
            }

            foreach (var control in m_visibleOnlyForPC)
            {
                control.Visible = !MyInput.Static.IsJoystickLastUsed;
            }

            // Predicates are re-run here too, so checkbox states follow the active input device.
            EnableDisableCheckboxes();
        }

        public override bool Draw()
        {
            // The logo uses the same anchor and offset as the badge wall, so the two stay aligned.
            m_myBadgeHelper.DrawGameLogo(m_transitionAlpha, MyGuiManager.ComputeFullscreenGuiCoordinate(MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, 44, 68), new Vector2(0.46f * m_logoScale, 0.005f), m_logoScale);
            return base.Draw();
        }

        public override bool Update(bool hasFocus)
        {
            // Work runs only when the input device changes, not every frame. The mode buttons can
            // be focused only under gamepad control.
            if (m_joystickLastUsed != MyInput.Static.IsJoystickLastUsed)
            {
                m_joystickLastUsed = MyInput.Static.IsJoystickLastUsed;
                UpdateVisibilityForConsoleElements();
                m_creativeButton.CanHaveFocus = MyInput.Static.IsJoystickLastUsed;
                m_survivalButton.CanHaveFocus = MyInput.Static.IsJoystickLastUsed;
            }
            return base.Update(hasFocus);
        }

        public override void HandleInput(bool receivedFocusInThisUpdate)
        {
            base.HandleInput(receivedFocusInThisUpdate);
            // Gamepad X presses the start button, with the same effect as clicking it.
            if (MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.BUTTON_X, MyControlStateType.NEW_PRESSED))
            {
                m_startButton.PressButton();
            }

            // Gamepad View opens the workshop page; without a workshop item the call does nothing.
            if (MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.VIEW, MyControlStateType.NEW_PRESSED))
            {
                OnCommunityClick(null);
            }
        }
    }
}
