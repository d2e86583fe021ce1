/*
 * Drives a full-screen picker for starting a new game: a row of scenario-category buttons above a
 * carousel of world cards, with Start, Customize and a description panel below. Worlds come from
 * the local cache, grouped and ordered per category by LoadSortAllWorldInfos. The community
 * category instead loads subscribed workshop worlds and mod campaigns through a progress screen,
 * and ReloadCarouselCommunity puts a Browse entry at index 0. Both reload paths fill m_items with
 * DataItem records and build one CarouselGUIItem per record; SetActiveIndex then picks the focused
 * card and RescaleCarouselItems lays the cards out around it. Mouse wheel, keys, gamepad, clicks
 * and drags only set animation targets; Update advances the animation each frame and commits index
 * changes as the carousel crosses whole items. The chosen world's action loads a save, creates a
 * workshop world instance or runs a campaign, and the last selection is written to the config when
 * the screen hides or closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ParallelTasks;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Networking;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Gui;
using Sandbox.Game.GUI;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;
using Sandbox.Graphics;
using Sandbox.Graphics.GUI;
using Sandbox.Gui;
using SpaceEngineers.Game.GUI;
using VRage;
using VRage.Audio;
using VRage.FileSystem;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Campaign;
using VRage.GameServices;
using VRage.Input;
using VRage.Library.Utils;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Screens
{
    /// <summary>
    /// Holds all carousel state itself. The nested DataItem and CarouselGUIItem types carry
    /// per-card data and visuals, and the two reload methods rebuild the lists below together.
    /// </summary>
    public sealed class MyGuiScreenNewGameScenarioSelection : MyGuiScreenBase
    {
        private const float SCENARIO_CATEGORY_BUTTONS_HEIGHT = 0.05f;
        private const float SCENARIO_CATEGORY_DESCRIPTION_WIDTH = 0.9f;
        private const float SCENARIO_CATEGORY_CONSOLE_BUTTONS_SCALE = 1.5f;
        private const float CAROUSEL_CONSOLE_BUTTONS_SCALE = 1.5f;
        private const float LOGO_SCALE = 0.6f;
        private const float ITEM_SCALE = 1.165f;
        /// <summary>
        /// Multipliers applied to m_animationSpeed when a shift is requested while one is still
        /// running: 1.2 for keys, arrows and gamepad, 2 for the mouse wheel. Repeated input
        /// therefore speeds up the current slide instead of starting a new one.
        /// </summary>
        private const float CAROUSEL_SPEEDUP = 1.2f;
        private const float CAROUSEL_SPEEDUP_MOUSE = 2f;
        private const float ITEM_SPACING = 0.02f;
        private const float IMAGE_SCALE = 0.965f;
        private const float ITEM_BRIGHT_BACKGROUND_HEIGHT = 0.24464999f;
        private const float ITEM_COMPLETE_BACKGROUND_HEIGHT = 0.33784997f;
        private const float START_BUTTON_HEIGHT = 0.04f;
        private const float START_BUTTON_WIDTH = 0.3375f;
        private const float START_BUTTON_SCALE = 1.3f;
        private const float ITEM_CAPTION_SCALE = 0.95f;
        private const float DEFAULT_OPACITY = 0.92f;
        /// <summary>
        /// Base per-frame step of m_animationLinearCurrent for key, wheel and gamepad shifts,
        /// measured in items; the arrow buttons and card clicks use 0.0855 instead. On drag release
        /// the fling speed is divided by this value to decide how many items to travel.
        /// </summary>
        private const float SHIFT_SPEED = 0.045f;
        /// <summary>
        /// Lowest speed allowed while a target is still pending, so the exponential slowdown cannot
        /// stall the slide before it reaches its target.
        /// </summary>
        private const float SHIFT_SPEED_MINIMUM = 0.02f;
        /// <summary>
        /// Per-frame decay factors: 0.985 for normal shifts and the gentler 0.991 for drift after a
        /// drag release. The 0.7 factor applies each time a drifting carousel rolls over an item
        /// while more than one item is still to go.
        /// </summary>
        private const float SHIFT_SPEED_SLOWDOWN = 0.985f;
        private const float SHIFT_SPEED_SLIDE_SLOWDOWN = 0.991f;
        private const float SHIFT_SPEED_SLIDE_SLOWDOWN_ON_ROLLOVER = 0.7f;
        private const float ICON_SIZE_MULTIPLIER = 0.75f;
        private const float DESCRIPTION_X_OFFSET = -0.002f;
        private const float DESCRIPTION_Y_OFFSET = 0.002f;
        private const float SCENARIO_CATEGORY_LEFT_BUTTON_X_OFFSET = -0.009f;
        private const float NAME_BACKGROUND_X_OFFSET_POS = 0.0001f;
        private const float NAME_BACKGROUND_X_OFFSET = 0.002f;
        private const float COMMUNITY_PARENT_X_SIZE = 0.23f;
        /// <summary>
        /// Turns the horizontal mouse movement of one frame into a fling speed: a 0.01 move becomes
        /// 0.08 per frame.
        /// </summary>
        private const float DRAGANDSCROLL_SPEEDUP = 8f;
        /// <summary>
        /// When the infinite-carousel flag is on, wrap-around applies only if at least this many
        /// cards exist. With fewer cards the carousel clamps at both ends.
        /// </summary>
        private const int MAX_DISPLAYED_ITEMS_CAROUSEL = 6;
        private const float BUTTON_SCROLL_SPEEDUP_MULTIPLIER = 1.9f;
        private const float BUTTON_BACK_Y_OFFSET = 0.0028f;
        /// <summary>
        /// Small rightward nudge used when placing gamepad button glyphs next to the Start and
        /// Refresh captions.
        /// </summary>
        public const float START_BUTTON_LABEL_OFFSET = 0.0055f;

        public static readonly MyGuiCompositeTexture DarkBackgroundTexture = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\DarkBlueBackground.png");
        private static readonly MyGuiCompositeTexture m_buttonTextureLeft = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\button_arrow_menu_left.dds");
        private static readonly MyGuiCompositeTexture m_buttonTextureLeftHighlight = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\button_arrow_menu_left_highlight.dds");
        private static readonly MyGuiCompositeTexture m_buttonTextureRight = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\button_arrow_menu_right.dds");
        private static readonly MyGuiCompositeTexture m_buttonTextureRightHighlight = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\button_arrow_menu_right_highlight.dds");
        private static readonly MyGuiCompositeTexture m_brightBackgroundTexture = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\rectangle_button_focus_center.dds");
        private static readonly MyGuiCompositeTexture m_emptyBackgroundTexture = new MyGuiCompositeTexture("Textures\\GUI\\Empty.dds");
        private static readonly string m_workshopTexture = "Textures\\GUI\\Icons\\Workshop.jpg";
        private static readonly string m_refreshIcon = "Textures\\GUI\\Icons\\Blueprints\\Refresh.png";
        private static readonly string m_workshopIcon = "Textures\\GUI\\Icons\\Browser\\WorkshopBrowser.dds";

        /// <summary>
        /// Style for left-pointing arrows, shared by the carousel's PC left arrow and the back
        /// arrow. Only the highlight states use the brighter texture.
        /// </summary>
        public static readonly MyGuiControlImageButton.StyleDefinition StyleLeftButton = new MyGuiControlImageButton.StyleDefinition
        {
            Active = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureLeft },
            Disabled = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureLeft },
            Normal = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureLeft },
            Highlight = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureLeftHighlight },
            ActiveHighlight = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureLeftHighlight },
            Padding = new MyGuiBorderThickness(0.005f, 0.005f)
        };

        private static readonly MyGuiControlImageButton.StyleDefinition m_styleRightButton = new MyGuiControlImageButton.StyleDefinition
        {
            Active = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureRight },
            Disabled = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureRight },
            Normal = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureRight },
            Highlight = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureRightHighlight },
            ActiveHighlight = new MyGuiControlImageButton.StateDefinition { Texture = m_buttonTextureRightHighlight },
            Padding = new MyGuiBorderThickness(0.005f, 0.005f)
        };

        /// <summary>
        /// Console arrow style: every state draws the empty texture in the White font, so only the
        /// glyph text set on the control is visible.
        /// </summary>
        private static readonly MyGuiControlImageButton.StyleDefinition m_styleButtonConsole = new MyGuiControlImageButton.StyleDefinition
        {
            Active = new MyGuiControlImageButton.StateDefinition { Texture = m_emptyBackgroundTexture, Font = "White" },
            Disabled = new MyGuiControlImageButton.StateDefinition { Texture = m_emptyBackgroundTexture, Font = "White" },
            Normal = new MyGuiControlImageButton.StateDefinition { Texture = m_emptyBackgroundTexture, Font = "White" },
            Highlight = new MyGuiControlImageButton.StateDefinition { Texture = m_emptyBackgroundTexture, Font = "White" },
            ActiveHighlight = new MyGuiControlImageButton.StateDefinition { Texture = m_emptyBackgroundTexture, Font = "White" },
            Padding = new MyGuiBorderThickness(0.005f, 0.005f)
        };

        /// <summary>
        /// Size of a full card, 0.3495 by 0.43105 after the 1.165 scale. CarouselGUIItem.SetScale
        /// shrinks cards that sit away from the centre.
        /// </summary>
        private static readonly Vector2 m_itemSize = new Vector2(0.3f, 0.37f) * 1.165f;
        private static readonly Vector2 m_itemPositionOffset = new Vector2(0f, -0.05f);
        /// <summary>
        /// Top-left anchor of the category row. The row and its separators run from X -0.45 to
        /// 0.45, so their width is twice the absolute X.
        /// </summary>
        private static readonly Vector2 m_scenarioCategoryStartingPosition = new Vector2(-0.45f, -0.27f);
        /// <summary>
        /// Total drag range, X -0.9. Divided by the item count it gives m_oneItemDistance, which is
        /// negative, so dragging the mouse left produces a negative animation value and moves the
        /// selection to higher indices.
        /// </summary>
        private static readonly Vector2 m_dragAndScrollRange = new Vector2(m_scenarioCategoryStartingPosition.X * 2f, 0f);
        private static readonly Vector2 m_arrowHeight = new Vector2(0f, -0.02f);
        private static readonly Vector2 m_startButtonVerticalPos = new Vector2(0.0018f, 0.12f);
        private static readonly Vector2 m_helpLabelPosition = new Vector2(0.3f, 0.4f);
        private static readonly Vector2 m_searchBoxOffset = new Vector2(0.229f, 0.038f);
        private static readonly Vector2 m_refreshOffset = new Vector2(0.0015f, 0.01f);
        private static readonly Vector2 m_iconOffset = new Vector2(-0.0016f, 0.018f);
        /// <summary>
        /// Arrow button size: 0.0375 wide and 0.05 high.
        /// </summary>
        public static readonly Vector2 SideButtonSize = new Vector2(0.75f, 1f) * 0.05f;
        public static readonly Vector2 BackLabelPosition = new Vector2(m_scenarioCategoryStartingPosition.X, 0.4f);

        /// <summary>
        /// Id of the current category. It is set to the highest-priority definition on first access
        /// to ScenarioCategoryDefinitions, and afterwards by ScenarioSelection_ButtonClicked.
        /// </summary>
        private MyDefinitionId m_selectedScenarioCategoryId;
        /// <summary>
        /// Record behind the focused card. SetActiveIndex keeps it equal to
        /// m_items[m_activeItemIndex], or null when the carousel is empty.
        /// </summary>
        private DataItem m_activeItem;
        /// <summary>
        /// For each category id, the worlds to show in that category, already filtered by platform
        /// priority and ordered. LoadSortAllWorldInfos fills it.
        /// </summary>
        private Dictionary<MyDefinitionId, List<MyWorldInfo>> m_allWorldInfosFromConfigDict;
        private List<MyScenarioCategoryDefinition> m_scenarioCategoryDefinitions;
        private List<MyWorldInfo> m_allWorldInfosFromConfig;
        private MyGuiControlButton m_selectedScenarioCategoryButton;
        private MyGuiControlLabel m_descriptionLabel;
        private MyGuiControlLabel m_workshopError;
        private MyGuiControlLabel m_startConsoleButtonLabel;
        private MyGuiControlLabel m_refreshConsoleButtonLabel;
        private MyGuiControlButton m_buttonStart;
        private MyGuiControlButton m_buttonCustomize;
        private MyGuiControlButton m_buttonFilter;
        private MyGuiControlButton m_buttonRefresh;
        private MyGuiControlImageButton m_buttonLeftConsole;
        private MyGuiControlImageButton m_buttonRightConsole;
        private MyGuiControlImageButton m_buttonLeftPc;
        private MyGuiControlImageButton m_buttonRightPc;
        private MyGuiControlMultilineText m_description;
        private MyGuiControlSearchBox m_communitySearchBox;
        private MyGuiControlImage m_iconSorting;
        private MyGuiControlImage m_iconRefresh;
        private MyGuiControlImage m_iconFilter;
        private MyGuiControlImage m_iconCommunity;
        private MyGuiControlParent m_communityControlsParent;
        /// <summary>
        /// Current ordering for community workshop items; OnSortingClicked cycles it and SortItems
        /// applies it.
        /// </summary>
        private MyGuiBlueprintScreen_Reworked.SortOption m_sort;
        private MyGuiControlDlcBadgeWall m_badgeWall;
        /// <summary>
        /// Fractional carousel offset used for layout, normally within (-1, 1). Positive values
        /// slide the cards as if the selection were moving toward lower indices.
        /// </summary>
        private float m_animationValueCurrent;
        /// <summary>
        /// Animation position in items. Each frame it moves from 0 toward m_animationLinearNext by
        /// m_animationSpeed.
        /// </summary>
        private float m_animationLinearCurrent;
        /// <summary>
        /// Signed number of items the current animation still has to travel: positive moves toward
        /// lower indices, negative toward higher ones.
        /// </summary>
        private int m_animationLinearNext;
        private float m_animationSpeed;
        private float m_animationSpeedFromDragAndScroll;
        private float m_animationDelinearizingValue;
        /// <summary>
        /// Input device seen in the previous frame. Update compares it with the current device so
        /// glyph and arrow visibility is refreshed only when the device changes.
        /// </summary>
        private bool m_joystickLastUsed;
        private bool m_multiplayerEnabled;
        /// <summary>
        /// Set when a community reload is requested mid-animation. Update retries the reload every
        /// frame until the carousel is idle.
        /// </summary>
        private bool m_delayedCommunityCarouselRefresh;
        /// <summary>
        /// True when the last drag frame moved the mouse left. It decides the sign of the fling
        /// target on release.
        /// </summary>
        private bool m_dragAndScrollDirection;
        /// <summary>
        /// Drift mode after a drag release: slower decay, and once speed reaches the minimum the
        /// target collapses to the nearest item.
        /// </summary>
        private bool m_letItDrift;
        /// <summary>
        /// Workshop service filter. 0 shows every service; k shows only the service aggregate at
        /// index k-1.
        /// </summary>
        private int m_filter;
        /// <summary>
        /// Mouse position where an active drag began; null while no drag is in progress.
        /// </summary>
        private Vector2? m_dragAndScrollPoint;
        /// <summary>
        /// Mouse position at a left press that may become a drag. It becomes m_dragAndScrollPoint
        /// once the horizontal movement exceeds 0.02.
        /// </summary>
        private Vector2? m_dragAndScrollPrecursorPoint;
        /// <summary>
        /// Active index captured when the drag began. Each drag frame recomputes the index from it
        /// instead of adding up changes.
        /// </summary>
        private int m_guiActiveItemindexDragAndScroll;
        /// <summary>
        /// Set in each HandleInput call when a button, image button, search box or scrollable text
        /// is under the cursor. While set, wheel scrolling and drag starts are suppressed.
        /// </summary>
        private bool m_isOverClickableElement;
        /// <summary>
        /// Set when LastSelectedWorldInfoSessionPath changes, so the config is saved once on hide
        /// or close instead of on every selection change.
        /// </summary>
        private bool m_configSaveNeeded;

        /// <summary>
        /// World infos loaded for workshop folders. They are cached across community reloads so
        /// each folder is read from disk only once.
        /// </summary>
        private List<MyWorldInfo> m_allWorkshopWorldInfosFromConfig = new List<MyWorldInfo>();
        private List<MyObjectBuilder_Campaign> m_localModsCampaigns = new List<MyObjectBuilder_Campaign>();
        private List<MyObjectBuilder_Campaign> m_modsCampaigns = new List<MyObjectBuilder_Campaign>();
        private List<MyObjectBuilder_Campaign> m_debugCampaigns = new List<MyObjectBuilder_Campaign>();
        private List<MyGuiControlBase> m_opacityChangeWhenCarousel = new List<MyGuiControlBase>();
        /// <summary>
        /// Membership lists used by the visibility rules. A control can be in several lists, and
        /// each rule combines joystick, PC, community, Browse-item and animation conditions.
        /// </summary>
        private List<MyGuiControlBase> m_visibleOnlyForJoystick = new List<MyGuiControlBase>();
        private List<MyGuiControlBase> m_visibleOnlyForCommunity = new List<MyGuiControlBase>();
        private List<MyGuiControlBase> m_invisibleOnlyForCommunityItem = new List<MyGuiControlBase>();
        private List<MyGuiControlBase> m_visibleOnlyForCommunityItem = new List<MyGuiControlBase>();
        private List<MyGuiControlBase> m_visibleOnlyForPC = new List<MyGuiControlBase>();
        private List<MyGuiControlBase> m_hideDuringAnimation = new List<MyGuiControlBase>();
        private List<MyGuiControlButton> m_scenarioCategoryButtons = new List<MyGuiControlButton>();
        /// <summary>
        /// Records for the current carousel, in display order. DataItem.Id and the card index both
        /// equal the position in this list.
        /// </summary>
        private List<DataItem> m_items = new List<DataItem>();
        /// <summary>
        /// One visual card per entry of m_items, with the same order and count after every reload.
        /// </summary>
        private List<CarouselGUIItem> m_guiItems = new List<CarouselGUIItem>();
        private List<MyWorkshopItem> m_workshopItems = new List<MyWorkshopItem>();
        private List<MyGuiControlButton> m_multiplayerCategories = new List<MyGuiControlButton>();
        private MyBadgeHelper m_myBadgeHelper = new MyBadgeHelper();
        /// <summary>
        /// Stays at -1 until the first SetActiveIndex call, so that first call never takes the
        /// unchanged-index early return.
        /// </summary>
        private int m_activeItemIndex = -1;
        private Vector2 m_dragAndScrollLastPoint = Vector2.Zero;
        /// <summary>
        /// Screen width of one item for the drag math. It starts as the whole range and is reset to
        /// the range divided by the item count whenever a category is selected.
        /// </summary>
        private float m_oneItemDistance = m_dragAndScrollRange.X;

        public bool IsAnimating
        {
            get
            {
                // True while an animation target is pending, while speed is non-zero, or while a
                // held press has moved more than 0.02 to the left. The scroll test is signed, so a
                // rightward precursor move does not count.
                return m_animationLinearCurrent != m_animationLinearNext || m_animationSpeed != 0f || ScrollAmount > 0.02f;
            }
        }

        public float ScrollAmount
        {
            get
            {
                // Horizontal distance from the press point to the cursor, positive when the mouse
                // moved left. It is 0 when no press is pending, including during an established
                // drag, because the precursor is cleared when a drag starts.
                Vector2? dragStart = m_dragAndScrollPrecursorPoint;
                if (!dragStart.HasValue)
                {
                    return 0f;
                }
                return (dragStart.Value - MyGuiManager.GetNormalizedCoordinateFromScreenCoordinate(MyInput.Static.GetMousePosition())).X;
            }
        }

        public List<MyScenarioCategoryDefinition> ScenarioCategoryDefinitions
        {
            get
            {
                if (m_scenarioCategoryDefinitions == null)
                {
                    // Sorted once with the highest CategoryPriority first. This fixes the button
                    // order and makes the first definition the default selection; the index access
                    // requires at least one definition.
                    m_scenarioCategoryDefinitions = MyDefinitionManager.Static.GetScenarioCategoryDefinitions().OrderByDescending(x => x.CategoryPriority).ToList();
                    m_selectedScenarioCategoryId = m_scenarioCategoryDefinitions[0].Id;
                }
                return m_scenarioCategoryDefinitions;
            }
        }

        public Dictionary<MyDefinitionId, List<MyWorldInfo>> AllWorldInfosFromConfigDict
        {
            get
            {
                // Built lazily, so callers that run before the constructor has loaded worlds still
                // get a filled dictionary.
                if (m_allWorldInfosFromConfigDict == null)
                {
                    LoadSortAllWorldInfos();
                }
                return m_allWorldInfosFromConfigDict;
            }
        }

        public MyScenarioCategoryDefinition SelectedScenarioCategoryDefinition
        {
            get
            {
                // Linear search by id. Returns null only if the stored id matches no definition.
                foreach (MyScenarioCategoryDefinition definition in ScenarioCategoryDefinitions)
                {
                    if (definition.Id == m_selectedScenarioCategoryId)
                    {
                        return definition;
                    }
                }
                return null;
            }
        }

        public bool IsCommunityCategorySelected
        {
            get
            {
                // The community category is recognised only by the subtype name of its definition
                // id.
                return SelectedScenarioCategoryDefinition.Id.SubtypeName == "CommunityContent";
            }
        }

        public List<MyWorldInfo> AllWorldInfosFromConfig
        {
            get
            {
                return m_allWorldInfosFromConfig;
            }
        }

        public MyGuiCompositeTexture ButtonTextureLeft
        {
            get
            {
                return ButtonTextureLeft1;
            }
        }

        public MyGuiCompositeTexture ButtonTextureLeft1
        {
            get
            {
                return ButtonTextureLeft2;
            }
        }

        public MyGuiCompositeTexture ButtonTextureLeft2
        {
            get
            {
                return m_buttonTextureLeft;
            }
        }

        public MyGuiScreenNewGameScenarioSelection()
            : base(new Vector2(0.5f, 0.5f), MyGuiConstants.SCREEN_BACKGROUND_COLOR, new Vector2(0.8f, 0.7f), false, null, MySandboxGame.Config.UIBkOpacity, MySandboxGame.Config.UIOpacity)
        {
            EnabledBackgroundFade = true;
            // Worlds must be loaded before RecreateControls, which fills the carousel for the
            // default category.
            LoadSortAllWorldInfos();
            RecreateControls(true);
            // A transparent background and fade colour leave only the controls, badges and logo
            // visible.
            m_backgroundColor = Color.Transparent.ToVector4();
            m_backgroundFadeColor = new Color(Vector4.Zero);
            m_joystickLastUsed = MyInput.Static.IsJoystickLastUsed;
            UpdateVisibilityForConsoleElements();
            // Reacts to the screen being shown or hidden: re-fetches community content when shown,
            // and saves any pending config change.
            VisibleChanged += MyGuiScreenNewGameScenarioSelection_VisibleChanged;
            // Restores the card chosen on an earlier visit, after all controls exist.
            SetSelectedItem(MySandboxGame.Config.LastSelectedWorldInfoSessionPath);
        }

        /// <summary>
        /// Looks up a cached world by its session file path or its directory path, presses its
        /// category button, and moves the carousel to the world's position in that category's list.
        /// Returns quietly for an empty path, an unknown world, or a category without a button.
        /// </summary>
        public void SetSelectedItem(string lastSelectedSessionPath)
        {
            if (string.IsNullOrEmpty(lastSelectedSessionPath))
            {
                return;
            }
            MyWorldInfo worldInfo = m_allWorldInfosFromConfig.Where(x => x.SessionPath == lastSelectedSessionPath || x.SessionDirectoryPath == lastSelectedSessionPath).FirstOrDefault();
            if (worldInfo == null)
            {
                return;
            }
            MyGuiControlButton categoryButton = GetRelatedButton(worldInfo.GUICategoryId);
            if (categoryButton != null && AllWorldInfosFromConfigDict.TryGetValue(worldInfo.GUICategoryId, out List<MyWorldInfo> categoryWorlds))
            {
                categoryButton.PressButton(true);
                int index = categoryWorlds.IndexOf(worldInfo);
                if (index >= 0)
                {
                    // The index is set first; ReloadCarousel then rebuilds the cards for the
                    // pressed category and applies the same index again through ResetActiveIndex.
                    SetActiveIndex(index, false, true);
                    ReloadCarousel(index, true);
                }
            }
        }

        private void MyGuiScreenNewGameScenarioSelection_VisibleChanged(object sender, bool isVisible)
        {
            // Reloading on show picks up workshop subscriptions that changed while the screen was
            // hidden, keeping the current index where possible.
            if (Visible && IsCommunityCategorySelected)
            {
                ScenarioSelection_ButtonClicked(m_selectedScenarioCategoryButton, true, m_activeItemIndex, true);
            }
            CheckConfigSaveState();
        }

        /// <summary>
        /// Start step handed to the progress screen. The flag passed in is the inverse of the
        /// console-compatibility setting.
        /// </summary>
        private IMyAsyncResult StartLoadingCommunityWorlds()
        {
            return new MyGuiScreenNewWorkshopGame.LoadListResult(!MyPlatformGameSettings.CONSOLE_COMPATIBLE);
        }

        private void CommunityWorldsLoadlResult(IMyAsyncResult result, MyGuiScreenProgressAsync screen)
        {
            // Completion of the progress screen started in ScenarioSelection_ButtonClicked.
            // Replaces the subscribed workshop list, using an empty list when none came back,
            // clears the per-load lists and rebuilds the community carousel.
            MyGuiScreenNewWorkshopGame.LoadListResult loadListResult = (MyGuiScreenNewWorkshopGame.LoadListResult)result;
            screen.CloseScreen();
            m_workshopItems = loadListResult.SubscribedWorlds ?? new List<MyWorkshopItem>();
            m_allWorkshopWorldInfosFromConfig.Clear();
            m_localModsCampaigns.Clear();
            m_debugCampaigns.Clear();
            m_modsCampaigns.Clear();
            // Mod and debug campaigns are listed only in experimental mode on non-console builds.
            // Vanilla campaigns that are not debug are always left out here.
            if (MySandboxGame.Config.ExperimentalMode && !MyPlatformGameSettings.CONSOLE_COMPATIBLE)
            {
                foreach (MyObjectBuilder_Campaign campaign in MyCampaignManager.Static.Campaigns)
                {
                    // Sorting: local mods go first, vanilla campaigns marked as debug go to the
                    // debug list, and every other non-vanilla campaign goes to the mods list.
                    if (!campaign.IsVanilla || campaign.IsDebug)
                    {
                        if (campaign.IsLocalMod)
                        {
                            m_localModsCampaigns.Add(campaign);
                        }
                        else if (campaign.IsVanilla && campaign.IsDebug)
                        {
                            m_debugCampaigns.Add(campaign);
                        }
                        else
                        {
                            m_modsCampaigns.Add(campaign);
                        }
                    }
                }
            }
            ReloadCarouselCommunity(m_activeItemIndex);
        }

        private void LoadSortAllWorldInfos()
        {
            // Every category gets a key even when it has no worlds, so later indexing by category
            // id finds an entry.
            m_allWorldInfosFromConfig = MyLocalCache.GetAllWorldInfos();
            m_allWorldInfosFromConfigDict = new Dictionary<MyDefinitionId, List<MyWorldInfo>>();
            foreach (MyScenarioCategoryDefinition scenarioCategoryDefiniton in ScenarioCategoryDefinitions)
            {
                List<MyWorldInfo> categoryWorlds = m_allWorldInfosFromConfig.Where(x => x.GUICategoryId == scenarioCategoryDefiniton.Id).Select(x => x).ToList();
                m_allWorldInfosFromConfigDict.Add(scenarioCategoryDefiniton.Id, new List<MyWorldInfo>());
                if (categoryWorlds != null && categoryWorlds.Count > 0)
                {
                    if (MyPlatformGameSettings.CONSOLE_COMPATIBLE)
                    {
                        // Only worlds with a positive priority for the current platform are
                        // listed, highest priority first; priorities 3, 0 and 7 appear as 7 then
                        // 3.
                        m_allWorldInfosFromConfigDict[scenarioCategoryDefiniton.Id].AddList(categoryWorlds.Where(x => x.GUIPriorityInCategoryConsole > 0).OrderByDescending(x => x.GUIPriorityInCategoryConsole).ToList());
                    }
                    else
                    {
                        m_allWorldInfosFromConfigDict[scenarioCategoryDefiniton.Id].AddList(categoryWorlds.Where(x => x.GUIPriorityInCategoryPC > 0).OrderByDescending(x => x.GUIPriorityInCategoryPC).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// An empty text without skipUGCCheck does not clear the label. It runs CheckUGCServices
        /// instead, which works out the proper message and calls back with skipUGCCheck set, so the
        /// two methods cannot loop.
        /// </summary>
        public void SetWorkshopErrorText(string text = "", bool visible = true, bool skipUGCCheck = false)
        {
            if (!skipUGCCheck && string.IsNullOrEmpty(text))
            {
                CheckUGCServices();
                return;
            }
            m_workshopError.Text = text;
            m_workshopError.Visible = visible;
        }

        private void CheckUGCServices()
        {
            // Permission arrives asynchronously. The callback updates m_multiplayerEnabled and
            // enables or disables the categories that need multiplayer.
            MyGameService.Service.RequestPermissions(Permissions.Multiplayer, false, (bool granted) =>
            {
                m_multiplayerEnabled = granted;
                RefreshMultiplayerButtons();
            });
            string serviceNames = "";
            // Collects the names of workshop services that lack user consent into a
            // comma-separated list. For example, two such services give "A, B" followed by the
            // localized no-consent text.
            foreach (IMyUGCService service in MyGameService.WorkshopService.GetAggregates())
            {
                if (!service.IsConsentGiven)
                {
                    if (string.IsNullOrEmpty(serviceNames))
                    {
                        serviceNames = service.ServiceName;
                    }
                    else
                    {
                        serviceNames = serviceNames + ", " + service.ServiceName;
                    }
                }
            }
            if (!string.IsNullOrEmpty(serviceNames))
            {
                SetWorkshopErrorText(serviceNames + MyTexts.GetString(MySpaceTexts.UGC_ServiceNotAvailable_NoConsent), true, false);
                return;
            }
            // No consent is missing: passes an empty, hidden text with the check skipped, so the
            // label is cleared.
            SetWorkshopErrorText(serviceNames, false, true);
        }

        /// <summary>
        /// Reads the online mode from the workshop world's checkpoint and defaults to offline. With
        /// cloud saving on it reads the cloud copy under the save path derived from the title;
        /// otherwise it reads the local folder. It then creates a fresh instance named after the
        /// title plus a timestamp, passing 0 as the player count.
        /// </summary>
        private void StartCommunityScenario(MyWorkshopItem item, MyWorldInfo info)
        {
            if (item == null)
            {
                return;
            }
            MyOnlineModeEnum onlineMode = MyOnlineModeEnum.OFFLINE;
            string sessionSavesPath = MyLocalCache.GetSessionSavesPath(MyUtils.StripInvalidChars(item.Title), false, false, false);
            if (MySandboxGame.Config.UseCloudToSaveGame)
            {
                MyObjectBuilder_Checkpoint checkpoint = MyLocalCache.LoadCheckpointFromCloud(MyCloudHelper.LocalToCloudWorldPath(sessionSavesPath), out ulong _);
                if (checkpoint != null)
                {
                    onlineMode = checkpoint.OnlineMode;
                }
            }
            else
            {
                MyObjectBuilder_Checkpoint checkpoint = MyLocalCache.LoadCheckpoint(info.SessionDirectoryPath, out ulong _);
                if (checkpoint != null)
                {
                    onlineMode = checkpoint.OnlineMode;
                }
            }
            CreateCommunityWorldInstance(onlineMode, item, true, 0, item.Title + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm"), item.Description);
        }

        /// <summary>
        /// Creates a new playable copy of a workshop world and starts it. Non-offline modes first
        /// request multiplayer and then UGC permission, then call this method again with
        /// checkPermissions false. A denial other than Error ends silently; Error shows a message
        /// box. The item's Title is overwritten in place: a forced name has trailing spaces removed
        /// ("Base " becomes "Base"), otherwise a timestamp is appended.
        /// </summary>
        public static void CreateCommunityWorldInstance(MyOnlineModeEnum onlineMode, MyWorkshopItem wItem, bool checkPermissions = true, int players = 1, string forceSessionName = null, string description = null)
        {
            if (onlineMode != MyOnlineModeEnum.OFFLINE && checkPermissions)
            {
                MyGameService.Service.RequestPermissions(Permissions.Multiplayer, true, (PermissionResult granted) =>
                {
                    if (granted == PermissionResult.Granted)
                    {
                        MyGameService.Service.RequestPermissions(Permissions.UGC, true, (PermissionResult ugcGranted) =>
                        {
                            if (ugcGranted == PermissionResult.Granted)
                            {
                                CreateCommunityWorldInstance(onlineMode, wItem, false, players, forceSessionName, description);
                                return;
                            }
                            if (ugcGranted == PermissionResult.Error)
                            {
                                MyGuiSandbox.Show(MyCommonTexts.XBoxPermission_MultiplayerError, default(MyStringId), MyMessageBoxStyleEnum.Info);
                            }
                        });
                        return;
                    }
                    if (granted == PermissionResult.Error)
                    {
                        MyGuiSandbox.Show(MyCommonTexts.XBoxPermission_MultiplayerError, default(MyStringId), MyMessageBoxStyleEnum.Info);
                    }
                });
                return;
            }
            if (forceSessionName != null)
            {
                wItem.Title = forceSessionName;
                while (wItem.Title.EndsWith(" "))
                {
                    wItem.Title = wItem.Title.Remove(wItem.Title.Length - 1);
                }
            }
            else
            {
                wItem.Title = wItem.Title + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm");
            }
            // Instance creation is asynchronous. On success the new world loads from and saves to
            // the same path, so StartWorld schedules no extra save. Lack of disk space shows an
            // error and then unloads to the main menu; any other failure only shows an error.
            MyWorkshop.CreateWorldInstanceAsync(wItem, MyWorkshop.MyWorkshopPathInfo.CreateWorldInfo(), true, onlineMode, (MyGameServiceCallResult createWorldResult, string sessionPath) =>
            {
                if (createWorldResult == MyGameServiceCallResult.OK)
                {
                    StartWorld(sessionPath, sessionPath, players, false);
                    return;
                }
                if (createWorldResult == MyGameServiceCallResult.NotEnoughSpace)
                {
                    MyGuiSandbox.AddScreen(MyGuiSandbox.CreateMessageBox(MyMessageBoxStyleEnum.Error, MyMessageBoxButtonsType.OK, MyTexts.Get(MyCommonTexts.DialogTextDownloadModsFailed_NotEnoughSpace), MyTexts.Get(MyCommonTexts.MessageBoxCaptionError), callback: _ =>
                    {
                        MySessionLoader.UnloadAndExitToMenu();
                    }));
                    return;
                }
                MyGuiSandbox.AddScreen(MyGuiSandbox.CreateMessageBox(MyMessageBoxStyleEnum.Error, MyMessageBoxButtonsType.OK, MyTexts.Get(MyCommonTexts.WorldFileCouldNotBeLoaded), MyTexts.Get(MyCommonTexts.MessageBoxCaptionError)));
            });
        }

        /// <summary>
        /// Rebuilds the cards for a non-community category. It discards the old cards, adds the
        /// category's worlds, builds one card per record, clamps the requested index to the last
        /// card and refocuses. With no cards the clamp gives -1; SetActiveIndex leaves that
        /// unwrapped and clears m_activeItem.
        /// </summary>
        private void ReloadCarousel(int selectedIndex = 0, bool canSaveCarouselPosition = true)
        {
            m_items.Clear();
            // Each old card is removed from Controls and cleared before it is dropped, so no stale
            // card keeps drawing or receiving input.
            while (m_guiItems.Count > 0)
            {
                Controls.Remove(m_guiItems[0]);
                m_guiItems[0].Clear();
                m_guiItems[0] = null;
                m_guiItems.RemoveAt(0);
            }
            m_guiItems.Clear();
            foreach (MyWorldInfo worldInfo in AllWorldInfosFromConfigDict[m_selectedScenarioCategoryId])
            {
                // Experimental worlds are hidden outside experimental mode unless they are
                // campaigns.
                if (MySandboxGame.Config.ExperimentalMode || !worldInfo.IsExperimental || worldInfo.IsCampaign)
                {
                    AddWInfoToCarousel(worldInfo, null);
                }
            }
            for (int i = 0; i < m_items.Count; i++)
            {
                CarouselGUIItem guiItem = BuildGuiItem(m_items[i], i);
                m_guiItems.Add(guiItem);
            }
            if (selectedIndex > m_items.Count - 1)
            {
                selectedIndex = m_items.Count - 1;
            }
            ResetActiveIndex(selectedIndex, canSaveCarouselPosition);
            RescaleCarouselItems();
        }

        /// <summary>
        /// Picks the card image in this order: the mod-folder image of a supplied campaign, then
        /// the image of the campaign named by the world's scenario file inside the content folder,
        /// then the session thumbnail. Worlds whose chosen image file does not exist are skipped,
        /// so there can be fewer cards than worlds in the category.
        /// </summary>
        private void AddWInfoToCarousel(MyWorldInfo info, MyObjectBuilder_Campaign cOb)
        {
            string texture = string.Empty;
            if (cOb != null && !string.IsNullOrEmpty(cOb.ModFolderPath) && !string.IsNullOrEmpty(cOb.ImagePath))
            {
                texture = Path.Combine(cOb.ModFolderPath, cOb.ImagePath);
            }
            else
            {
                MyObjectBuilder_Campaign campaign = null;
                if (!string.IsNullOrEmpty(info.ScfPath))
                {
                    campaign = MyCampaignManager.Static.GetCampaign(info.ScfPath);
                }
                if (campaign != null && !string.IsNullOrEmpty(campaign.ImagePath))
                {
                    texture = Path.Combine(MyFileSystem.ContentPath, campaign.ImagePath);
                }
                else
                {
                    texture = Path.Combine(info.SessionDirectoryPath, MyTextConstants.SESSION_THUMB_NAME_AND_EXTENSION);
                }
            }
            if (string.IsNullOrEmpty(texture) || !MyFileSystem.FileExists(texture))
            {
                return;
            }
            // The caption prefers the scenario name and falls back to the session name.
            string caption = string.IsNullOrEmpty(info.ScenarioName) ? info.SessionName : info.ScenarioName;
            AddItem(info.SessionName, info, MyStringId.GetOrCompute(caption), MyStringId.GetOrCompute(info.DescriptionId), MyCommonTexts.SimpleNewGame_Start, texture, x =>
            {
                // Start action. A world linked to a campaign records that campaign as started and
                // runs it, asking for online play when offline is not enabled. Any other world
                // loads a copy saved under a new folder named after the session (colons replaced
                // by dashes) plus a timestamp.
                if (!string.IsNullOrEmpty(info.ScfPath))
                {
                    MyObjectBuilder_Campaign scenario = MyCampaignManager.Static.GetCampaign(info.ScfPath);
                    if (scenario != null)
                    {
                        CampaignStarted(scenario.Name);
                        StartScenario(scenario, !scenario.IsOfflineEnabled);
                        return;
                    }
                }
                StartWorld(info.SessionDirectoryPath, Path.Combine(MyFileSystem.SavesPath, info.SessionName.Replace(':', '-') + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm")), 1, true);
            }, null, null, cOb);
        }

        /// <summary>
        /// Rebuilds the community carousel in this order: a Browse entry, subscribed workshop
        /// worlds that pass the search and service filters in the current sort order, then local
        /// and remote mod campaigns. Called mid-animation, it only sets
        /// m_delayedCommunityCarouselRefresh, and Update retries later.
        /// </summary>
        private void ReloadCarouselCommunity(int selectedIndex = 0)
        {
            if (IsAnimating)
            {
                m_delayedCommunityCarouselRefresh = true;
                return;
            }
            m_delayedCommunityCarouselRefresh = false;
            m_items.Clear();
            while (m_guiItems.Count > 0)
            {
                Controls.Remove(m_guiItems[0]);
                m_guiItems[0].Clear();
                m_guiItems[0] = null;
                m_guiItems.RemoveAt(0);
            }
            m_guiItems.Clear();
            // The Browse entry has no world info, opens the workshop browser for worlds, and
            // always sits at index 0; CommunityControlsRefresh uses that index to recognise it.
            DataItem item = new DataItem(null, null, MyTexts.Get(MySpaceTexts.DisplayName_Community), null, MyTexts.Get(MySpaceTexts.ScenarioSelectionScreen_BrowseCommunity), m_workshopTexture, x =>
            {
                MyWorkshop.OpenWorkshopBrowser(MySteamConstants.TAG_WORLDS, null);
            }, 0, isSpecialComunityItem: true);
            m_items.Add(item);
            SortItems(m_workshopItems);
            foreach (MyWorkshopItem wItem in m_workshopItems)
            {
                // Search is a case-insensitive substring match on the title. An empty search keeps
                // every item.
                if (!string.IsNullOrEmpty(m_communitySearchBox.SearchText) && !wItem.Title.ToLower().Contains(m_communitySearchBox.SearchText.ToLower()))
                {
                    continue;
                }
                // m_filter is 1-based into the service aggregates, so 2 keeps only items from the
                // second service.
                if (m_filter > 0 && wItem.ServiceName != MyGameService.WorkshopService.GetAggregates()[m_filter - 1].ServiceName)
                {
                    continue;
                }
                string thumbnailPath = Path.Combine(wItem.Folder, MyTextConstants.SESSION_THUMB_NAME_AND_EXTENSION);
                // Reuses a world info cached for the same folder, compared case-insensitively.
                // Otherwise it loads one from the folder, first with the true flag and then with
                // false, and caches it if found. Items without world info get no card.
                MyWorldInfo worldInfo = m_allWorkshopWorldInfosFromConfig.Where(x => !string.IsNullOrEmpty(x.SessionDirectoryPath) && x.SessionDirectoryPath.ToLower() == wItem.Folder.ToLower()).FirstOrDefault();
                if (worldInfo == null)
                {
                    worldInfo = MyLocalCache.LoadWorldInfoFromFile(wItem.Folder, true);
                    if (worldInfo == null)
                    {
                        worldInfo = MyLocalCache.LoadWorldInfoFromFile(wItem.Folder, false);
                    }
                    if (worldInfo != null)
                    {
                        m_allWorkshopWorldInfosFromConfig.Add(worldInfo);
                    }
                }
                if (worldInfo != null)
                {
                    // The workshop title and description replace the cached world's own values, so
                    // the card and description panel show the workshop text.
                    worldInfo.ScenarioName = wItem.Title;
                    worldInfo.Description = wItem.Description;
                    item = new DataItem(wItem.Title, worldInfo, new StringBuilder(wItem.Title), new StringBuilder(wItem.Description), MyTexts.Get(MyCommonTexts.SimpleNewGame_Start), thumbnailPath, x =>
                    {
                        StartCommunityScenario(x.WItem, x.Info);
                    }, m_items.Count, null, null, wItem);
                    m_items.Add(item);
                }
            }
            // Shared by all campaign items and passed by reference to
            // MyLocalCache.GetWorldInfoFromCampaign.
            List<string> foldersToSearchForCampaigns = new List<string>();
            foreach (MyObjectBuilder_Campaign campaign in m_localModsCampaigns)
            {
                AddModCampaignCarouselItem(campaign, ref foldersToSearchForCampaigns);
            }
            foreach (MyObjectBuilder_Campaign campaign in m_modsCampaigns)
            {
                AddModCampaignCarouselItem(campaign, ref foldersToSearchForCampaigns);
            }
            for (int i = 0; i < m_items.Count; i++)
            {
                CarouselGUIItem guiItem = BuildGuiItem(m_items[i], i);
                m_guiItems.Add(guiItem);
            }
            // The Browse entry guarantees at least one item, so both buttons stay enabled for the
            // community list.
            m_buttonCustomize.Enabled = m_items.Count != 0;
            m_buttonStart.Enabled = m_items.Count != 0;
            if (selectedIndex > m_items.Count - 1)
            {
                selectedIndex = m_items.Count - 1;
            }
            ResetActiveIndex(selectedIndex, true);
            RescaleCarouselItems();
            UpdateVisibilityForConsoleElements();
            FocusedControl = m_buttonStart;
        }

        /// <summary>
        /// Adds cards for a campaign. It first tries the world of the starting state in the
        /// campaign's state machine (the cross-platform machine on console), looking in the content
        /// folder and, for mod campaigns whose content folder is missing, in the mod folder. If
        /// that world loads it becomes the only card; otherwise every world listed for the campaign
        /// becomes a card.
        /// </summary>
        private void AddModCampaignCarouselItem(MyObjectBuilder_Campaign cItem, ref List<string> foldersToSearchForCampaigns)
        {
            List<MyWorldInfo> campaignWorlds = MyLocalCache.GetWorldInfoFromCampaign(cItem, ref foldersToSearchForCampaigns);
            MyObjectBuilder_CampaignSM stateMachine = MyPlatformGameSettings.CONSOLE_COMPATIBLE ? cItem.GetCrossPlatformStateMachine() : cItem.GetStateMachine(null, false);
            if (stateMachine != null)
            {
                MyObjectBuilder_CampaignSMNode startingState = MyCampaignManager.Static.FindStartingState(stateMachine);
                if (startingState != null)
                {
                    string worldFolder = Path.Combine(MyFileSystem.ContentPath, Path.GetDirectoryName(startingState.SaveFilePath));
                    if ((cItem.IsLocalMod || !cItem.IsVanilla) && !string.IsNullOrEmpty(cItem.ModFolderPath) && !Directory.Exists(worldFolder))
                    {
                        worldFolder = Path.Combine(cItem.ModFolderPath, Path.GetDirectoryName(startingState.SaveFilePath));
                    }
                    MyWorldInfo worldInfo = MyLocalCache.LoadWorldInfoFromFile(worldFolder, false);
                    if (worldInfo != null)
                    {
                        AddWInfoToCarousel(worldInfo, cItem);
                        return;
                    }
                }
            }
            foreach (MyWorldInfo worldInfo in campaignWorlds)
            {
                AddWInfoToCarousel(worldInfo, cItem);
            }
        }

        /// <summary>
        /// Applies the asynchronously obtained multiplayer permission to every category flagged as
        /// needing it.
        /// </summary>
        private void RefreshMultiplayerButtons()
        {
            foreach (MyGuiControlButton button in m_multiplayerCategories)
            {
                button.Enabled = m_multiplayerEnabled;
            }
        }

        /// <summary>
        /// Builds the whole layout: the category row with gamepad bumper glyphs, separators,
        /// description label, Start and Customize buttons, description panel, PC and console
        /// carousel arrows, back controls and workshop error label, then the community panel and
        /// badge wall. Each control is added to the visibility lists as it is made. The method ends
        /// by loading the carousel and selecting the current category again.
        /// </summary>
        public override void RecreateControls(bool constructor)
        {
            base.RecreateControls(constructor);
            string rightButtonCode = MyControllerHelper.GetCodeForControl(MyControllerHelper.CX_GUI, MyControlsGUI.RIGHT_BUTTON);
            string leftButtonCode = MyControllerHelper.GetCodeForControl(MyControllerHelper.CX_GUI, MyControlsGUI.LEFT_BUTTON);
            string switchRightCode = MyControllerHelper.GetCodeForControl(MyControllerHelper.CX_GUI, MyControlsGUI.SWITCH_GUI_RIGHT);
            string switchLeftCode = MyControllerHelper.GetCodeForControl(MyControllerHelper.CX_GUI, MyControlsGUI.SWITCH_GUI_LEFT);

            MyGuiControlSeparatorList upperSeparator = new MyGuiControlSeparatorList();
            upperSeparator.AddHorizontal(new Vector2(Math.Abs(m_scenarioCategoryStartingPosition.X * 1f), m_scenarioCategoryStartingPosition.Y - 0.025f - 0.01f), m_scenarioCategoryStartingPosition.X * 2f - 0.01f, 0f);

            Vector2 categoryButtonPosition = m_scenarioCategoryStartingPosition;
            // Splits the 0.9-wide row evenly with 0.01 gaps. With 4 categories each button is
            // 0.215 wide and starts 0.225 after the previous one.
            float categoryButtonWidth = Math.Abs(m_scenarioCategoryStartingPosition.X * 2f / ScenarioCategoryDefinitions.Count) - 0.01f;

            MyGuiControlLabel leftCategoryLabel = new MyGuiControlLabel
            {
                Text = leftButtonCode,
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_RIGHT_AND_VERTICAL_CENTER,
                Position = new Vector2(m_scenarioCategoryStartingPosition.X - 0.01f, m_scenarioCategoryStartingPosition.Y),
                TextScale = SCENARIO_CATEGORY_CONSOLE_BUTTONS_SCALE,
                Visible = MyInput.Static.IsJoystickLastUsed
            };
            m_visibleOnlyForJoystick.Add(leftCategoryLabel);

            foreach (MyScenarioCategoryDefinition categoryDefinition in ScenarioCategoryDefinitions)
            {
                MyGuiControlButton categoryButton = new MyGuiControlButton(categoryButtonPosition, MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, null, MyTexts.Get(MyStringId.GetOrCompute(categoryDefinition.CategoryNameStringId)));
                categoryButton.Name = "Category_" + categoryDefinition.Id.SubtypeName;
                categoryButton.VisualStyle = MyGuiControlButtonStyleEnum.RectangularBorderLess;
                categoryButton.UserData = categoryDefinition.Id;
                categoryButton.Size = new Vector2(categoryButtonWidth, SCENARIO_CATEGORY_BUTTONS_HEIGHT);
                categoryButton.ButtonClicked += x => ScenarioSelection_ButtonClicked(x, false, 0, true);
                categoryButton.ColorMask = new Vector4(DEFAULT_OPACITY);
                categoryButton.TextScale = 0.8f;
                categoryButton.BorderSize = 1;
                categoryButton.BorderEnabled = true;
                categoryButton.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
                categoryButton.IsAutoEllipsisEnabled = true;
                categoryButton.IsAutoScaleEnabled = true;
                categoryButton.CanHaveFocus = false;
                categoryButton.CanFocusChildren = false;
                // Categories that need multiplayer stay disabled until permission is granted;
                // RefreshMultiplayerButtons updates them later.
                categoryButton.Enabled = !categoryDefinition.NeedsMultiplayerPermission || categoryDefinition.NeedsMultiplayerPermission && m_multiplayerEnabled;
                if (categoryDefinition.NeedsMultiplayerPermission)
                {
                    m_multiplayerCategories.Add(categoryButton);
                }
                // Records the current category's button as selected and shows it as checked and
                // highlighted.
                if (categoryDefinition.Id == m_selectedScenarioCategoryId)
                {
                    m_selectedScenarioCategoryButton = categoryButton;
                    categoryButton.RaiseButtonClicked();
                    categoryButton.Checked = true;
                    categoryButton.HasHighlight = true;
                }
                Controls.Add(categoryButton);
                m_scenarioCategoryButtons.Add(categoryButton);
                categoryButtonPosition.X += categoryButtonWidth + 0.01f;
            }

            MyGuiControlLabel rightCategoryLabel = new MyGuiControlLabel
            {
                Text = rightButtonCode,
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER,
                Position = new Vector2(categoryButtonPosition.X, m_scenarioCategoryStartingPosition.Y),
                TextScale = SCENARIO_CATEGORY_CONSOLE_BUTTONS_SCALE,
                Visible = MyInput.Static.IsJoystickLastUsed
            };
            m_visibleOnlyForJoystick.Add(rightCategoryLabel);

            MyGuiControlSeparatorList lowerSeparator = new MyGuiControlSeparatorList();
            Vector2 lowerSeparatorPosition = new Vector2(Math.Abs(m_scenarioCategoryStartingPosition.X * 1f), m_scenarioCategoryStartingPosition.Y + 0.025f + 0.005f);
            lowerSeparator.AddHorizontal(lowerSeparatorPosition, m_scenarioCategoryStartingPosition.X * 2f - 0.01f, 0f);

            m_descriptionLabel = new MyGuiControlLabel
            {
                Text = MyTexts.GetString(MyCommonTexts.CategoryDefinition_ScenarioDescription),
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP,
                Position = new Vector2(m_scenarioCategoryStartingPosition.X, m_scenarioCategoryStartingPosition.Y + 0.025f) + 0.01f
            };
            m_descriptionLabel.Autowrap(SCENARIO_CATEGORY_DESCRIPTION_WIDTH);
            MyCampaignManager.Static.ReloadMenuLocalization();

            Vector2 descriptionSize = new Vector2(START_BUTTON_WIDTH, 0.2f);
            Vector2 startButtonSize = new Vector2(START_BUTTON_WIDTH, START_BUTTON_HEIGHT);
            Vector2 arrowSpacing = new Vector2(0.02f, 0f);

            m_buttonStart = new MyGuiControlButton(m_startButtonVerticalPos, MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER, null, MyTexts.Get(MyCommonTexts.SimpleNewGame_Start));
            m_buttonStart.Name = "Start";
            m_buttonStart.VisualStyle = MyGuiControlButtonStyleEnum.Rectangular;
            m_buttonStart.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_buttonStart.BorderEnabled = true;
            m_buttonStart.BorderSize = 1;
            m_buttonStart.Size = startButtonSize;
            m_buttonStart.ButtonClicked += OnStartClicked;
            m_buttonStart.TextScale = START_BUTTON_SCALE;
            m_buttonStart.VisibleChanged += ButtonStart_VisibleChanged;
            m_hideDuringAnimation.Add(m_buttonStart);

            m_startConsoleButtonLabel = new MyGuiControlLabel
            {
                Text = MyControllerHelper.GetCodeForControl(MySpaceBindingCreator.CX_GUI, MyControlsGUI.BUTTON_X),
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_RIGHT_AND_VERTICAL_CENTER,
                Position = m_buttonStart.Position,
                TextScale = 1f,
                Visible = MyInput.Static.IsJoystickLastUsed
            };
            m_visibleOnlyForJoystick.Add(m_startConsoleButtonLabel);
            m_hideDuringAnimation.Add(m_startConsoleButtonLabel);

            // Customize sits directly below Start, one button height plus two vertical spacings
            // lower.
            m_buttonCustomize = new MyGuiControlButton(new Vector2(m_startButtonVerticalPos.X, m_startButtonVerticalPos.Y + m_buttonStart.Size.Y + MyGuiConstants.GENERIC_BUTTON_SPACING.Y * 2f), MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER, null, MyTexts.Get(MyCommonTexts.Button_Customize));
            m_buttonCustomize.VisualStyle = MyGuiControlButtonStyleEnum.Rectangular;
            m_buttonCustomize.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_buttonCustomize.BorderEnabled = true;
            m_buttonCustomize.BorderSize = 1;
            m_buttonCustomize.Name = "Customize";
            m_buttonCustomize.Size = startButtonSize;
            m_buttonCustomize.ButtonClicked += ButtonCustomize_ButtonClicked;
            m_buttonCustomize.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_buttonCustomize.TextScale = ITEM_CAPTION_SCALE;
            m_hideDuringAnimation.Add(m_buttonCustomize);

            // The description panel hangs below Customize, centred on the same X.
            m_description = new MyGuiControlMultilineText(new Vector2(m_buttonCustomize.PositionX + DESCRIPTION_X_OFFSET, m_buttonCustomize.PositionY + m_buttonCustomize.Size.Y / 2f + DESCRIPTION_Y_OFFSET) + new Vector2(0.0005f, 0f), descriptionSize, null, "Blue", 0.8f, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, null, true, true, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
            {
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP,
                VisualStyle = MyGuiControlMultilineStyleEnum.BackgroundBordered
            };
            m_description.TextScale = 0.8f;
            m_description.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_description.BorderEnabled = true;
            m_description.BorderSize = 1;

            m_buttonTextureLeft.MarkDirty();
            m_buttonTextureRight.MarkDirty();

            // PC arrows sit outside half the Start button's width plus 0.02 on each side, raised
            // by 0.02. The console left arrow is moved a further 0.009 outward.
            m_buttonLeftPc = new MyGuiControlImageButton("Button", m_arrowHeight - (new Vector2(0.5f * m_buttonStart.Size.X, 0f) + arrowSpacing), null, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
            {
                CanHaveFocus = false
            };
            m_buttonLeftPc.Name = "CarouselMoveLeft";
            m_buttonLeftPc.Text = string.Empty;
            m_buttonLeftPc.ApplyStyle(StyleLeftButton);
            m_buttonLeftPc.Size = SideButtonSize;
            m_buttonLeftPc.ButtonClicked += OnLeftClicked;
            m_buttonLeftPc.ColorMask = new Vector4(DEFAULT_OPACITY);
            m_buttonLeftPc.CanPlaySoundOnMouseOver = false;

            m_buttonRightPc = new MyGuiControlImageButton("Button", m_arrowHeight + (new Vector2(0.5f * m_buttonStart.Size.X, 0f) + arrowSpacing), null, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
            {
                CanHaveFocus = false
            };
            m_buttonRightPc.Name = "CarouselMoveRight";
            m_buttonRightPc.Text = string.Empty;
            m_buttonRightPc.ApplyStyle(m_styleRightButton);
            m_buttonRightPc.Size = SideButtonSize;
            m_buttonRightPc.ButtonClicked += OnRightClicked;
            m_buttonRightPc.ColorMask = new Vector4(DEFAULT_OPACITY);
            m_buttonRightPc.CanPlaySoundOnMouseOver = false;

            m_buttonLeftConsole = new MyGuiControlImageButton("Button", m_arrowHeight - (new Vector2(0.5f * m_buttonStart.Size.X - SCENARIO_CATEGORY_LEFT_BUTTON_X_OFFSET, 0f) + arrowSpacing), null, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
            {
                CanHaveFocus = false
            };
            m_buttonLeftConsole.Text = switchLeftCode;
            m_buttonLeftConsole.ApplyStyle(m_styleButtonConsole);
            m_buttonLeftConsole.Size = SideButtonSize;
            m_buttonLeftConsole.ButtonClicked += OnLeftClicked;
            m_buttonLeftConsole.ColorMask = new Vector4(DEFAULT_OPACITY);
            m_buttonLeftConsole.TextScale = CAROUSEL_CONSOLE_BUTTONS_SCALE;

            m_buttonRightConsole = new MyGuiControlImageButton("Button", m_arrowHeight + (new Vector2(0.5f * m_buttonStart.Size.X, 0f) + arrowSpacing), null, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
            {
                CanHaveFocus = false
            };
            m_buttonRightConsole.Text = switchRightCode;
            m_buttonRightConsole.ApplyStyle(m_styleButtonConsole);
            m_buttonRightConsole.Size = SideButtonSize;
            m_buttonRightConsole.ButtonClicked += OnRightClicked;
            m_buttonRightConsole.ColorMask = new Vector4(DEFAULT_OPACITY);
            m_buttonRightConsole.TextScale = CAROUSEL_CONSOLE_BUTTONS_SCALE;

            m_gamepadHelpLabel = new MyGuiControlLabel();
            m_gamepadHelpLabel.Name = GAMEPAD_HELP_LABEL_NAME;
            m_gamepadHelpLabel.Position = new Vector2(0.3f, 0.4f);
            GamepadHelpTextId = MyCommonTexts.HelpText_Console_Back;

            MyGuiControlButton backButton = new MyGuiControlButton(BackLabelPosition, MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, null, MyTexts.Get(MyCommonTexts.Back));
            backButton.ButtonClicked += BackButton_ButtonClicked;
            backButton.ColorMask = new Vector4(DEFAULT_OPACITY);
            backButton.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            backButton.BorderEnabled = true;
            backButton.BorderSize = 1;
            backButton.TextScale = 0.8f;

            MyGuiControlImageButton backArrowButton = new MyGuiControlImageButton("Button", new Vector2(BackLabelPosition.X, BackLabelPosition.Y - BUTTON_BACK_Y_OFFSET), null, null, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER)
            {
                CanHaveFocus = false
            };
            backArrowButton.Text = string.Empty;
            backArrowButton.ApplyStyle(StyleLeftButton);
            backArrowButton.Size = SideButtonSize;
            backArrowButton.ButtonClicked += ButtonLeftPcBack_ButtonClicked;
            backArrowButton.ColorMask = new Vector4(DEFAULT_OPACITY);

            // Red workshop error label under the back arrow. CheckUGCServices fills and shows it
            // only when a service lacks consent.
            m_workshopError = new MyGuiControlLabel(null, null, null, Color.Red.ToVector4(), 0.8f, "Blue", MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, false, float.PositiveInfinity, false, 0.7f);
            m_workshopError.Position = backArrowButton.Position;
            m_workshopError.PositionY += backArrowButton.Size.Y;
            m_workshopError.Visible = false;
            CheckUGCServices();

            m_visibleOnlyForJoystick.Add(m_buttonLeftConsole);
            m_visibleOnlyForJoystick.Add(m_buttonRightConsole);
            m_visibleOnlyForPC.Add(m_buttonLeftPc);
            m_visibleOnlyForPC.Add(m_buttonRightPc);
            m_visibleOnlyForPC.Add(backButton);
            m_visibleOnlyForPC.Add(backArrowButton);

            Controls.Add(upperSeparator);
            Controls.Add(leftCategoryLabel);
            Controls.Add(rightCategoryLabel);
            Controls.Add(lowerSeparator);
            Controls.Add(m_descriptionLabel);
            Controls.Add(m_gamepadHelpLabel);
            Controls.Add(m_buttonLeftConsole);
            Controls.Add(m_buttonRightConsole);
            Controls.Add(m_buttonLeftPc);
            Controls.Add(m_buttonRightPc);
            Controls.Add(backButton);
            Controls.Add(backArrowButton);
            Controls.Add(m_description);
            Controls.Add(m_buttonStart);
            Controls.Add(m_buttonCustomize);
            Controls.Add(m_workshopError);
            Controls.Add(m_startConsoleButtonLabel);

            // The error label appears only in the community category; Customize and the
            // description are hidden while the Browse entry is focused.
            m_visibleOnlyForCommunity.Add(m_workshopError);
            m_invisibleOnlyForCommunityItem.Add(m_buttonCustomize);
            m_invisibleOnlyForCommunityItem.Add(m_description);

            // Order matters: the community controls must exist before ShowHideCommunityControls
            // and CommunityControlsRefresh use them, and Start, the description and the Start
            // glyph must exist before SetActiveIndex updates them.
            RecreateControlsCommunity();
            ShowHideCommunityControls();
            ResetActiveIndex(0, false);
            FocusedControl = m_buttonStart;
            ReloadCarousel(0, false);
            RefreshMultiplayerButtons();
            CreateBadgeControl();
            FocusedControl = m_buttonStart;
            // Forced reload of the selected category with position saving off. It loads community
            // content or the carousel and applies index 0.
            ScenarioSelection_ButtonClicked(m_selectedScenarioCategoryButton, true, 0, false);
        }

        /// <summary>
        /// DLC badge wall next to the game logo: 800 by 160 pixels converted to normalized units
        /// and scaled by 0.6. It uses the same full-screen anchor Draw uses for the logo, minus the
        /// screen position, because controls are placed relative to the screen. Clicking a badge
        /// opens that DLC in the store.
        /// </summary>
        private void CreateBadgeControl()
        {
            Vector2 size = new Vector2(800f, 160f) / MyGuiConstants.GUI_OPTIMAL_SIZE * LOGO_SCALE;
            Vector2 position = MyGuiManager.ComputeFullscreenGuiCoordinate(MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, 44, 68) + new Vector2(0.27600002f, 0.005f) - GetPosition();
            m_badgeWall = new MyGuiControlDlcBadgeWall(position, size, 0.15f, 5, false);
            m_badgeWall.OnClick += badge =>
            {
                MyGameService.OpenDlcInShop(badge.DLCId);
            };
            m_badgeWall.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP;
            Controls.Add(m_badgeWall);
        }

        /// <summary>
        /// Builds the community-only panel: search box plus Refresh, Sort and Filter buttons with
        /// icons, stacked in a child parent so the group can be moved and resized as one. The
        /// parent's UserData bool records its layout: true for the wide placement under Start used
        /// by the Browse entry, false for the narrow side placement used by other items.
        /// </summary>
        private void RecreateControlsCommunity()
        {
            m_communityControlsParent = new MyGuiControlParent(m_buttonStart.Position + new Vector2(0f, 0.065f), new Vector2(START_BUTTON_WIDTH, 0.2f))
            {
                BackgroundTexture = DarkBackgroundTexture,
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP
            };
            m_communityControlsParent.BackgroundTexture = null;
            m_communityControlsParent.UserData = true;
            Controls.Add(m_communityControlsParent);

            m_communitySearchBox = new MyGuiControlSearchBox(Vector2.Zero - m_communityControlsParent.Size / 2f - new Vector2(0.00155f, 0f), new Vector2(START_BUTTON_WIDTH, START_BUTTON_HEIGHT), MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER);
            m_communitySearchBox.OnTextChanged += SBox_OnTextChanged;

            m_buttonRefresh = new MyGuiControlButton(m_communitySearchBox.Position + m_refreshOffset + new Vector2(0f, m_communitySearchBox.Size.Y / 2f + 0.02f + MyGuiConstants.GENERIC_BUTTON_SPACING.Y * 2f), MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, null, MyTexts.Get(MyCommonTexts.Refresh));
            m_buttonRefresh.VisualStyle = MyGuiControlButtonStyleEnum.Rectangular;
            m_buttonRefresh.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_buttonRefresh.BorderEnabled = true;
            m_buttonRefresh.BorderSize = 1;
            m_buttonRefresh.SetToolTip(MyCommonTexts.WorldSettings_Tooltip_Refresh);
            m_buttonRefresh.Size = new Vector2(m_communitySearchBox.Size.X, START_BUTTON_HEIGHT);
            // Refresh forces a reload of the current category, re-fetching workshop content and
            // returning to the first item.
            m_buttonRefresh.ButtonClicked += x => ScenarioSelection_ButtonClicked(m_selectedScenarioCategoryButton, true, 0, true);
            m_buttonRefresh.ColorMask = new Vector4(DEFAULT_OPACITY);

            m_refreshConsoleButtonLabel = new MyGuiControlLabel
            {
                Text = MyControllerHelper.GetCodeForControl(MySpaceBindingCreator.CX_GUI, MyControlsGUI.BUTTON_Y),
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_RIGHT_AND_VERTICAL_CENTER,
                Position = m_buttonRefresh.Position,
                TextScale = 0.77837837f,
                Visible = MyInput.Static.IsJoystickLastUsed
            };
            m_visibleOnlyForJoystick.Add(m_refreshConsoleButtonLabel);

            MyGuiControlButton sortButton = new MyGuiControlButton(m_buttonRefresh.Position + new Vector2(0f, START_BUTTON_HEIGHT + MyGuiConstants.GENERIC_BUTTON_SPACING.Y * 2f), MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER);
            sortButton.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Sort) + " " + MyTexts.GetString(MySpaceTexts.None);
            sortButton.VisualStyle = MyGuiControlButtonStyleEnum.Rectangular;
            sortButton.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            sortButton.BorderEnabled = true;
            sortButton.BorderSize = 1;
            sortButton.SetToolTip(MySpaceTexts.ScreenBlueprintsRew_Tooltip_ButSort);
            sortButton.Size = new Vector2(m_communitySearchBox.Size.X, START_BUTTON_HEIGHT);
            sortButton.ButtonClicked += OnSortingClicked;
            sortButton.ColorMask = new Vector4(DEFAULT_OPACITY);
            sortButton.SetToolTip(MySpaceTexts.ScreenBlueprintsRew_Tooltip_ButSort);

            m_buttonFilter = new MyGuiControlButton(sortButton.Position + new Vector2(0f, START_BUTTON_HEIGHT + MyGuiConstants.GENERIC_BUTTON_SPACING.Y * 2f), MyGuiControlButtonStyleEnum.Default, null, null, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER);
            m_buttonFilter.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Filter) + " " + MyTexts.GetString(MySpaceTexts.Faction_Filter_None);
            m_buttonFilter.VisualStyle = MyGuiControlButtonStyleEnum.Rectangular;
            m_buttonFilter.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
            m_buttonFilter.BorderEnabled = true;
            m_buttonFilter.BorderSize = 1;
            m_buttonFilter.Size = new Vector2(m_communitySearchBox.Size.X, START_BUTTON_HEIGHT);
            // The tooltip naming the first two services appears only when at least two services
            // exist.
            if (MyGameService.WorkshopService.GetAggregates().Count > 1)
            {
                m_buttonFilter.SetToolTip(string.Format(MyTexts.Get(MySpaceTexts.WorldSettings_Tooltip_ButGrouping).ToString(), MyGameService.WorkshopService.GetAggregates()[0].ServiceName, MyGameService.WorkshopService.GetAggregates()[1].ServiceName));
            }
            m_buttonFilter.ButtonClicked += OnButton_Filter;
            m_buttonFilter.ColorMask = new Vector4(DEFAULT_OPACITY);

            m_visibleOnlyForCommunity.Add(m_refreshConsoleButtonLabel);
            m_visibleOnlyForCommunity.Add(m_communitySearchBox);
            m_visibleOnlyForCommunity.Add(m_buttonRefresh);
            m_visibleOnlyForCommunity.Add(sortButton);

            m_communityControlsParent.Controls.Add(m_communitySearchBox);
            m_communityControlsParent.Controls.Add(m_buttonRefresh);
            m_communityControlsParent.Controls.Add(sortButton);
            m_communityControlsParent.Controls.Add(m_buttonFilter);
            m_communityControlsParent.Controls.Add(m_refreshConsoleButtonLabel);

            m_iconRefresh = CreateButtonIcon(m_buttonRefresh, m_refreshIcon, m_communityControlsParent);
            // Sort and filter icons start with an empty texture; SetIconForSorting and
            // SetIconForGroupSelection fill them.
            m_iconSorting = CreateButtonIcon(sortButton, "", m_communityControlsParent);
            m_iconFilter = CreateButtonIcon(m_buttonFilter, "", m_communityControlsParent);
            // Workshop icon on the Start button, shown only while the Browse entry is focused.
            m_iconCommunity = CreateButtonIcon(m_buttonStart, m_workshopIcon, this);

            m_visibleOnlyForCommunity.Add(m_iconRefresh);
            m_visibleOnlyForCommunity.Add(m_iconSorting);
            m_visibleOnlyForCommunityItem.Add(m_iconCommunity);
            m_hideDuringAnimation.Add(m_iconCommunity);

            SetIconForSorting();
            SetIconForGroupSelection();
        }

        /// <summary>
        /// Cycles the service filter through 0, 1, ..., count and back to 0; with two services the
        /// label reads None, first, second, None. The carousel is rebuilt with the previous index,
        /// clamped if the list got shorter.
        /// </summary>
        private void OnButton_Filter(MyGuiControlButton button)
        {
            int activeIndex = m_activeItemIndex;
            m_filter++;
            if (m_filter > MyGameService.WorkshopService.GetAggregates().Count)
            {
                m_filter = 0;
                button.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Filter) + " " + MyTexts.GetString(MySpaceTexts.Faction_Filter_None);
            }
            else
            {
                button.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Filter) + " " + MyGameService.WorkshopService.GetAggregates()[m_filter - 1].ServiceName;
            }
            SetIconForGroupSelection();
            ReloadCarouselCommunity(activeIndex);
        }

        /// <summary>
        /// The icon file name is built from the selected service's name.
        /// </summary>
        private void SetIconForGroupSelection()
        {
            if (m_filter == 0)
            {
                m_iconFilter.SetTexture("Textures\\GUI\\Icons\\Blueprints\\WNG_Service_Mixed.png");
                return;
            }
            m_iconFilter.SetTexture("Textures\\GUI\\Icons\\Blueprints\\BP_" + MyGameService.WorkshopService.GetAggregates()[m_filter - 1].ServiceName + ".png");
        }

        /// <summary>
        /// Places a small icon near the left edge of a button inside the given parent. For a
        /// 0.04-high button the base size is 0.95 × 0.04 = 0.038, giving (0.038 × 0.75, 0.038) ×
        /// 0.75 = (0.0214, 0.0285). A centred-origin button's position is its middle, so half its
        /// width is subtracted to reach the left edge.
        /// </summary>
        private MyGuiControlImage CreateButtonIcon(MyGuiControlButton button, string texture, IMyGuiControlsParent parent)
        {
            MyGuiControlImage icon = new MyGuiControlImage(null, null, null, null, new string[] { texture }, null, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER);
            float iconSize = ITEM_CAPTION_SCALE * Math.Min(button.Size.Y, button.Size.Y);
            icon.Size = new Vector2(iconSize * ICON_SIZE_MULTIPLIER, iconSize) * ICON_SIZE_MULTIPLIER;
            icon.Position = button.Position + m_iconOffset + new Vector2(icon.Size.X, -(icon.Size.Y * 0.62f));
            if (button.OriginAlign == MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_BOTTOM || button.OriginAlign == MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER || button.OriginAlign == MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP)
            {
                icon.Position -= new Vector2(button.Size.X / 2f, 0f);
            }
            parent.Controls.Add(icon);
            return icon;
        }

        /// <summary>
        /// Cycles None, Alphabetical, creation date, update date and back to None, relabels the
        /// button, and rebuilds the community list in the new order.
        /// </summary>
        private void OnSortingClicked(MyGuiControlButton button)
        {
            int activeIndex = m_activeItemIndex;
            switch (m_sort)
            {
                case MyGuiBlueprintScreen_Reworked.SortOption.None:
                    m_sort = MyGuiBlueprintScreen_Reworked.SortOption.Alphabetical;
                    button.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Sort) + " " + MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_FilterAlphabetical);
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.Alphabetical:
                    m_sort = MyGuiBlueprintScreen_Reworked.SortOption.CreationDate;
                    button.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Sort) + " " + MyTexts.GetString(MyCommonTexts.SortBy_CreationDate);
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.CreationDate:
                    m_sort = MyGuiBlueprintScreen_Reworked.SortOption.UpdateDate;
                    button.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Sort) + " " + MyTexts.GetString(MyCommonTexts.SortBy_UpdateDate);
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.UpdateDate:
                    m_sort = MyGuiBlueprintScreen_Reworked.SortOption.None;
                    button.Text = MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_Sort) + " " + MyTexts.GetString(MyCommonTexts.SortBy_None);
                    break;
            }
            SetIconForSorting();
            ReloadCarouselCommunity(activeIndex);
        }

        /// <summary>
        /// Sorts the list in place, ascending, by title or by creation or update time. None does
        /// nothing, so the list keeps the order it already has, including one left by an earlier
        /// sort.
        /// </summary>
        private void SortItems(List<MyWorkshopItem> list)
        {
            MyGuiScreenNewWorkshopGame.MyWorkshopItemComparer comparer = null;
            switch (m_sort)
            {
                case MyGuiBlueprintScreen_Reworked.SortOption.Alphabetical:
                    comparer = new MyGuiScreenNewWorkshopGame.MyWorkshopItemComparer((x, y) => x.Title.CompareTo(y.Title));
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.CreationDate:
                    comparer = new MyGuiScreenNewWorkshopGame.MyWorkshopItemComparer((x, y) => x.TimeCreated.CompareTo(y.TimeCreated));
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.UpdateDate:
                    comparer = new MyGuiScreenNewWorkshopGame.MyWorkshopItemComparer((x, y) => x.TimeUpdated.CompareTo(y.TimeUpdated));
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.None:
                    break;
            }
            if (comparer != null)
            {
                list.Sort(comparer);
            }
        }

        private void SetIconForSorting()
        {
            switch (m_sort)
            {
                case MyGuiBlueprintScreen_Reworked.SortOption.None:
                    m_iconSorting.SetTexture("Textures\\GUI\\Icons\\Blueprints\\NoSorting.png");
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.Alphabetical:
                    m_iconSorting.SetTexture("Textures\\GUI\\Icons\\Blueprints\\Alphabetical.png");
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.CreationDate:
                    m_iconSorting.SetTexture("Textures\\GUI\\Icons\\Blueprints\\ByCreationDate.png");
                    break;
                case MyGuiBlueprintScreen_Reworked.SortOption.UpdateDate:
                    m_iconSorting.SetTexture("Textures\\GUI\\Icons\\Blueprints\\ByUpdateDate.png");
                    break;
                default:
                    m_iconSorting.SetTexture("Textures\\GUI\\Icons\\Blueprints\\NoSorting.png");
                    break;
            }
        }

        /// <summary>
        /// Whenever Start becomes visible again, for example after an animation ends, focus moves
        /// to it.
        /// </summary>
        private void ButtonStart_VisibleChanged(object sender, bool isVisible)
        {
            MyGuiControlButton button = sender as MyGuiControlButton;
            if (button != null && button.Visible)
            {
                FocusedControl = button;
            }
        }

        /// <summary>
        /// For a local mod campaign this button reads Publish: it activates that campaign and opens
        /// the workshop tag dialog, publishing on YES. Otherwise it opens the customize screen for
        /// the focused world, but only if its checkpoint loads; a null checkpoint or any exception
        /// cancels silently.
        /// </summary>
        private void ButtonCustomize_ButtonClicked(MyGuiControlButton obj)
        {
            if (m_activeItem == null)
            {
                return;
            }
            m_activeItem.WItem?.UpdateRating();
            DataItem data = m_guiItems[m_activeItemIndex]?.GetData();
            if (data != null && data.CampaignOb != null && data.CampaignOb.IsLocalMod)
            {
                MyCampaignManager.Static.SwitchCampaign(data.CampaignOb.Name, data.CampaignOb.IsVanilla, data.CampaignOb.PublishedFileId, data.CampaignOb.PublishedServiceName, data.CampaignOb.ModFolderPath, MyPlatformGameSettings.CONSOLE_COMPATIBLE);
                MyGuiSandbox.AddScreen(new MyGuiScreenWorkshopTags("campaign", MyWorkshop.ScenarioCategories, null, OnPublishWorkshopTagsResult));
                return;
            }
            if (m_activeItem.Info == null)
            {
                return;
            }
            try
            {
                if (MyLocalCache.LoadCheckpoint(m_activeItem.Info.SessionDirectoryPath, out ulong _) == null)
                {
                    return;
                }
            }
            catch
            {
                return;
            }
            MyGuiSandbox.AddScreen(MyGuiSandbox.CreateScreen<MyGuiScreenScenarioSelectionCustomizeScreen>(m_activeItem.Info, m_activeItem.WItem, m_multiplayerEnabled, m_activeItem.CampaignOb));
        }

        private void OnPublishWorkshopTagsResult(MyGuiScreenMessageBox.ResultEnum result, string[] outTags, string[] serviceNames)
        {
            if (result == MyGuiScreenMessageBox.ResultEnum.YES)
            {
                MyCampaignManager.Static.PublishActive(outTags, serviceNames);
            }
        }

        private void BackButton_ButtonClicked(MyGuiControlButton obj)
        {
            Canceling();
        }

        private void ButtonLeftPcBack_ButtonClicked(MyGuiControlImageButton obj)
        {
            Canceling();
        }

        /// <summary>
        /// Switches to the category stored in the button's UserData. The old button loses its
        /// checked and highlight styling, the category description label is updated, and the
        /// content is reloaded: through an async progress screen for the community category,
        /// directly for the others. Clicking the already-selected category does nothing unless
        /// forceReload is set; the boxed UserData values are compared by reference, so only the
        /// very same button matches.
        /// </summary>
        private void ScenarioSelection_ButtonClicked(MyGuiControlButton button, bool forceReload = false, int index = 0, bool canSaveCarouselPosition = true)
        {
            if (button.UserData == m_selectedScenarioCategoryButton.UserData && !forceReload)
            {
                return;
            }
            m_selectedScenarioCategoryButton.CustomStyle = null;
            m_selectedScenarioCategoryButton.OnFocusChanged(false);
            m_selectedScenarioCategoryButton.Checked = false;
            m_selectedScenarioCategoryButton.HasHighlight = false;
            m_selectedScenarioCategoryButton.ForceHighlight = false;
            m_selectedScenarioCategoryButton = button;
            m_selectedScenarioCategoryButton.ForceHighlight = true;
            m_selectedScenarioCategoryId = (MyDefinitionId)m_selectedScenarioCategoryButton.UserData;
            if (m_descriptionLabel != null && SelectedScenarioCategoryDefinition != null)
            {
                m_descriptionLabel.Text = MyTexts.Get(MyStringId.GetOrCompute(SelectedScenarioCategoryDefinition.CategoryDescriptionStringId)).ToString();
                m_descriptionLabel.Autowrap(SCENARIO_CATEGORY_DESCRIPTION_WIDTH);
            }
            if (IsCommunityCategorySelected)
            {
                // The community list is filled later, in CommunityWorldsLoadlResult; until then
                // the steps below work on the old list.
                MyGuiSandbox.AddScreen(new MyGuiScreenProgressAsync(MyCommonTexts.LoadingPleaseWait, null, StartLoadingCommunityWorlds, CommunityWorldsLoadlResult));
            }
            else
            {
                ReloadCarousel(0, canSaveCarouselPosition);
            }
            ShowHideCommunityControls();
            UpdateVisibilityForConsoleElements();
            FocusedControl = m_buttonStart;
            CommunityControlsRefresh();
            SetActiveIndex(index, true, canSaveCarouselPosition);
            // One item's share of the 0.9 drag range, negative; 6 items give -0.15 per item.
            m_oneItemDistance = m_dragAndScrollRange.X / m_items.Count;
        }

        /// <summary>
        /// Community-only controls appear only in the community category, and those also marked
        /// joystick-only need the gamepad to be the last-used device. Filter also needs more than
        /// one service with consent.
        /// </summary>
        private void ShowHideCommunityControls()
        {
            foreach (MyGuiControlBase control in m_visibleOnlyForCommunity)
            {
                control.Visible = IsCommunityCategorySelected && (m_visibleOnlyForJoystick.Contains(control) && MyInput.Static.IsJoystickLastUsed || !m_visibleOnlyForJoystick.Contains(control));
            }
            m_buttonFilter.Visible = IsCommunityCategorySelected && MyGameService.WorkshopService.GetAggregates().Where(x => x.IsConsentGiven).Count() > 1;
            m_iconFilter.Visible = m_buttonFilter.Visible;
        }

        /// <summary>
        /// Records a campaign name in the config the first time it starts and saves at once. Empty
        /// names and repeats are ignored.
        /// </summary>
        public static void CampaignStarted(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            List<string> campaignsStarted = MySandboxGame.Config.CampaignsStarted;
            if (campaignsStarted.Contains(name))
            {
                return;
            }
            campaignsStarted.Add(name);
            MySandboxGame.Config.Save();
        }

        public static bool WasCampaignStarted(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            return MySandboxGame.Config.CampaignsStarted.Contains(name);
        }

        private void ShowNewWorkshopGameScreen()
        {
            MySandboxGame.Config.Save();
            MyGuiSandbox.AddScreen(new MyGuiScreenNewWorkshopGame(true, MyGameService.AtLeastOneUGCServiceConsented, true));
        }

        /// <summary>
        /// Runs the focused item's action, unless its card needs a DLC the user lacks; then the
        /// store page opens instead.
        /// </summary>
        private void OnStartClicked(MyGuiControlButton obj)
        {
            if (m_activeItem == null)
            {
                return;
            }
            if (!m_guiItems[m_activeItemIndex].HasAllDlcs)
            {
                MyGameService.OpenDlcInShop(m_guiItems[m_activeItemIndex].RequiredDlcId);
                return;
            }
            m_activeItem.Action(m_activeItem);
        }

        /// <summary>
        /// The left arrow moves the selection one item toward lower indices; the right arrow moves
        /// it toward higher ones.
        /// </summary>
        private void OnLeftClicked(MyGuiControlImageButton obj)
        {
            ShiftItems(1, 0.0855f);
        }

        private void OnRightClicked(MyGuiControlImageButton obj)
        {
            ShiftItems(-1, 0.0855f);
        }

        /// <summary>
        /// Wraps localized text ids into a DataItem appended to m_items with the next id. Missing
        /// caption or button text ids fall back to the world-info-missing text.
        /// </summary>
        private DataItem AddItem(string name, MyWorldInfo info, MyStringId captionText, MyStringId descriptionText, MyStringId buttonText, string texture, Action<DataItem> action, MyStringId? buttonTextDisabled = null, Func<bool> isEnabled = null, MyObjectBuilder_Campaign cob = null)
        {
            if (captionText == MyStringId.NullOrEmpty)
            {
                captionText = MyCommonTexts.WorldInfo_Missing;
            }
            if (buttonText == MyStringId.NullOrEmpty)
            {
                buttonText = MyCommonTexts.WorldInfo_Missing;
            }
            DataItem item = new DataItem(name, info, MyTexts.Get(captionText), MyTexts.Get(descriptionText), MyTexts.Get(buttonText), texture, action, m_items.Count, buttonTextDisabled.HasValue ? MyTexts.Get(buttonTextDisabled.Value) : null, isEnabled, null, false, cob);
            m_items.Add(item);
            return item;
        }

        /// <summary>
        /// Shows a loading screen and runs the campaign start on a background task. The screen
        /// closes when the task completes, whether the campaign started or failed.
        /// </summary>
        public static void StartScenario(MyObjectBuilder_Campaign scenario, bool preferOnline)
        {
            MyGuiScreenProgress progressScreen = new MyGuiScreenProgress(MyTexts.Get(MySpaceTexts.ProgressScreen_LoadingWorld), null, true, true);
            MyScreenManager.AddScreen(progressScreen);
            Parallel.StartBackground(() =>
            {
                StartScenarioInternal(scenario, preferOnline);
            }, () =>
            {
                progressScreen.CloseScreen();
            });
        }

        /// <summary>
        /// Runs on the background task. It activates the campaign, then chooses the mode: offline
        /// when online is not preferred or the game service is inactive. Otherwise the session
        /// starts in friends mode only if both multiplayer and UGC permissions are granted. A
        /// failed start shows its error on the main thread through Invoke.
        /// </summary>
        private static void StartScenarioInternal(MyObjectBuilder_Campaign scenario, bool preferOnline)
        {
            void Run(bool online)
            {
                if (MyCloudHelper.IsError(MyCampaignManager.Static.RunNewCampaign(scenario.Name, online ? MyOnlineModeEnum.FRIENDS : MyOnlineModeEnum.OFFLINE, MyMultiplayerLobby.MAX_PLAYERS, MyPlatformGameSettings.CONSOLE_COMPATIBLE, true), out MyStringId errorMessage))
                {
                    MySandboxGame.Static.Invoke(() =>
                    {
                        MyGuiScreenMessageBox messageBox = MyGuiSandbox.CreateMessageBox(MyMessageBoxStyleEnum.Error, MyMessageBoxButtonsType.OK, MyTexts.Get(errorMessage), MyTexts.Get(MyCommonTexts.MessageBoxCaptionError));
                        messageBox.SkipTransition = true;
                        messageBox.InstantClose = false;
                        MyGuiSandbox.AddScreen(messageBox);
                    }, "MessageBox");
                }
            }

            MyCampaignManager.Static.SwitchCampaign(scenario.Name, scenario.IsVanilla, scenario.PublishedFileId, scenario.PublishedServiceName, scenario.ModFolderPath, MyPlatformGameSettings.CONSOLE_COMPATIBLE);
            if (!preferOnline || !MyGameService.IsActive)
            {
                Run(false);
                return;
            }
            // The permission callbacks set these captured locals; the background task blocks in
            // WaitFor until done becomes 1.
            bool granted = false;
            int done = 0;
            MyGameService.Service.RequestPermissions(Permissions.Multiplayer, false, (bool multiplayerGranted) =>
            {
                if (multiplayerGranted)
                {
                    MyGameService.Service.RequestPermissions(Permissions.UGC, false, (bool ugcGranted) =>
                    {
                        granted = ugcGranted;
                        done = 1;
                    });
                    return;
                }
                granted = false;
                done = 1;
            });
            WaitFor(ref done);
            Run(granted);
        }

        /// <summary>
        /// Polls every 10 ms. CompareExchange with 0 and 0 never changes the value and acts as an
        /// atomic read of the flag.
        /// </summary>
        private static void WaitFor(ref int done)
        {
            while (Interlocked.CompareExchange(ref done, 0, 0) == 0)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Loads a checkpoint and starts it as a single-player session. Nothing happens if the
        /// checkpoint does not load; if it uses mods from a workshop service without consent, a
        /// warning is shown instead. Text substitutions are applied to the session name and a
        /// timestamp is optionally appended. After loading, the session points at
        /// sessionPathToSaveTo, and if that differs from the source a save there is scheduled,
        /// leaving the source world untouched.
        /// </summary>
        public static void StartWorld(string sessionPathToLoadFrom, string sessionPathToSaveTo, int playersAmount = 1, bool addDatetimeStringToSessionName = true)
        {
            MyObjectBuilder_Checkpoint checkpoint = MyLocalCache.LoadCheckpoint(sessionPathToLoadFrom, out ulong checkpointSizeInBytes);
            if (checkpoint == null)
            {
                return;
            }
            if (!MySessionLoader.HasOnlyModsFromConsentedUGCs(checkpoint))
            {
                MySessionLoader.ShowUGCConsentNotAcceptedWarning(MySessionLoader.GetNonConsentedServiceNameInCheckpoint(checkpoint));
                return;
            }
            // The player count is stored as a short; the community path passes 0.
            checkpoint.MaxPlayers = (short)playersAmount;
            checkpoint.SessionName = MyStatControlText.SubstituteTexts(checkpoint.SessionName, null);
            if (addDatetimeStringToSessionName)
            {
                checkpoint.SessionName = checkpoint.SessionName + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm");
            }
            MySessionLoader.LoadSingleplayerSession(checkpoint, sessionPathToLoadFrom, checkpointSizeInBytes, () =>
            {
                MySession.Static.Name = checkpoint.SessionName;
                MySession.Static.Description = checkpoint.Description;
                MySession.Static.CurrentPath = sessionPathToSaveTo;
                if (sessionPathToLoadFrom != sessionPathToSaveTo)
                {
                    MyAsyncSaving.DelayedSaveAfterLoad(sessionPathToSaveTo);
                }
            });
        }

        /// <summary>
        /// Forces the index to be applied again and rebinds every card to its record by position.
        /// </summary>
        private void ResetActiveIndex(int i, bool canSaveCarouselPosition = true)
        {
            SetActiveIndex(i, true, canSaveCarouselPosition);
            BindItemsToGUI();
        }

        /// <summary>
        /// Adapts the community controls to the focused item, which is either the Browse entry at
        /// index 0 or a workshop or campaign item. Outside the community category it does nothing.
        /// </summary>
        private void CommunityControlsRefresh()
        {
            if (!IsCommunityCategorySelected)
            {
                return;
            }
            // Controls in m_invisibleOnlyForCommunityItem are hidden while the Browse entry is
            // focused. The other terms add the animation and community conditions for controls
            // that are in those lists.
            foreach (MyGuiControlBase control in m_invisibleOnlyForCommunityItem)
            {
                control.Visible = m_activeItemIndex != 0
                    && (m_visibleOnlyForCommunityItem.Contains(control) && IsCommunityCategorySelected && m_activeItemIndex == 0 || !m_visibleOnlyForCommunityItem.Contains(control))
                    && (m_hideDuringAnimation.Contains(control) && !IsAnimating || !m_hideDuringAnimation.Contains(control))
                    && (m_visibleOnlyForCommunity.Contains(control) && IsCommunityCategorySelected || !m_visibleOnlyForCommunity.Contains(control));
            }
            // The description shows only when the carousel is idle and the focused item is not
            // Browse and has world info with a description.
            m_description.Visible = !IsAnimating && m_activeItemIndex != 0 && m_activeItem.Info != null && !string.IsNullOrEmpty(m_activeItem.Info.Description);
            // Moving from Browse to another item shifts the panel beside Start and narrows the
            // buttons and search box to 0.23; the opposite branch restores the wide placement
            // under Start. UserData prevents repeating the move on every call.
            if (m_activeItemIndex != 0 && (bool)m_communityControlsParent.UserData)
            {
                m_communityControlsParent.UserData = false;
                m_communityControlsParent.Position = m_buttonStart.Position + m_searchBoxOffset + new Vector2(0.16875f, 0f) + new Vector2(m_refreshOffset.X, 0f);
                foreach (MyGuiControlBase control in m_communityControlsParent.Controls)
                {
                    if (control is MyGuiControlButton || control is MyGuiControlSearchBox)
                    {
                        control.Size = new Vector2(COMMUNITY_PARENT_X_SIZE, control.Size.Y);
                    }
                }
            }
            if (m_activeItemIndex == 0 && !(bool)m_communityControlsParent.UserData)
            {
                m_communityControlsParent.UserData = true;
                m_communityControlsParent.Position = m_buttonStart.Position + new Vector2(0f, 0.065f);
                foreach (MyGuiControlBase control in m_communityControlsParent.Controls)
                {
                    if (control is MyGuiControlButton || control is MyGuiControlSearchBox)
                    {
                        control.Size = new Vector2(START_BUTTON_WIDTH, control.Size.Y);
                    }
                }
            }
            // Places the gamepad Y glyph just left of the centred Refresh caption: button centre
            // minus half the caption width minus half the glyph width, plus the small offset.
            m_refreshConsoleButtonLabel.Position = m_buttonRefresh.Position + new Vector2(m_buttonRefresh.Size.X / 2f, 0f) - new Vector2(MyGuiManager.MeasureString(m_buttonRefresh.TextFont, m_buttonRefresh.Text, m_buttonRefresh.TextScale).X / 2f, 0f) - new Vector2(MyGuiManager.MeasureString(m_refreshConsoleButtonLabel.Font, m_refreshConsoleButtonLabel.Text, m_refreshConsoleButtonLabel.TextScale).X / 2f, 0f) + new Vector2(START_BUTTON_LABEL_OFFSET, 0f);
            m_refreshConsoleButtonLabel.Visible = MyInput.Static.IsJoystickLastUsed;
        }

        /// <summary>
        /// Central selection update. Non-zero indices wrap into range, so with 5 items -1 becomes 4
        /// and 7 becomes 2; index 0 and empty lists are used as given. Returns false without
        /// changes when the index is unchanged and force is off. Otherwise it refreshes the
        /// description panel, sets Start and Customize for the DLC state, optionally stores the
        /// selection in the config, moves the Start glyph and lets CommunityControlsRefresh adapt
        /// the community panel.
        /// </summary>
        private bool SetActiveIndex(int i, bool force = false, bool canSaveCarouselPosition = true)
        {
            int index = i;
            if (i != 0 && m_items.Count > 0)
            {
                while (index < 0)
                {
                    index += m_items.Count;
                }
                while (index >= m_items.Count)
                {
                    index -= m_items.Count;
                }
            }
            if (index == m_activeItemIndex && m_activeItem != null && !force)
            {
                return false;
            }
            m_activeItemIndex = index;
            if (m_items.Count == 0)
            {
                m_activeItem = null;
            }
            else
            {
                m_activeItem = m_items[m_activeItemIndex];
                CarouselGUIItem guiItem = m_guiItems[m_activeItemIndex];
                // A null or empty description is replaced with empty text instead of keeping the
                // previous item's text.
                if (m_activeItem.DescriptionText == null || string.IsNullOrEmpty(m_activeItem.DescriptionText.ToString()))
                {
                    m_description.Text = new StringBuilder(string.Empty);
                }
                else
                {
                    m_description.Text = m_activeItem.DescriptionText;
                }
                m_description.Visible = !IsAnimating && m_activeItem.DescriptionText != null && !string.IsNullOrEmpty(m_activeItem.DescriptionText.ToString());
                // Long text with a scrollbar is top-aligned and scrolled back to the top; short
                // text is centred vertically.
                if (m_description.ScrollbarV.Visible)
                {
                    m_description.TextAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP;
                    m_description.SetScrollbarPageV(0f);
                    m_description.TextOffset = new Vector2(0.006f, 0.01f);
                }
                else
                {
                    m_description.TextAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER;
                    m_description.TextOffset = new Vector2(0f, -0.003f);
                }
                m_description.RecalculateScrollBar();
                // Without the required DLC, Start becomes a store button with a hint tooltip and
                // Customize is disabled.
                if (guiItem.HasAllDlcs)
                {
                    m_buttonStart.Text = m_activeItem.ButtonText.ToString();
                    m_buttonStart.SetToolTip("");
                    m_buttonCustomize.Enabled = true;
                }
                else
                {
                    m_buttonStart.Text = MyTexts.GetString(MyCommonTexts.VisitStore);
                    m_buttonStart.SetToolTip(MyDLCs.GetRequiredDLCStoreHint(guiItem.RequiredDlcId));
                    m_buttonCustomize.Enabled = false;
                }
            }
            if (canSaveCarouselPosition)
            {
                // The session file path is preferred, with the directory path as fallback;
                // SetSelectedItem accepts either form.
                string sessionPath = m_activeItem?.Info?.SessionPath ?? m_activeItem?.Info?.SessionDirectoryPath ?? string.Empty;
                // A change is recorded only while a world is focused. An empty list, or an item
                // without world info such as the Browse entry, clears the stored path. In both
                // cases the save itself waits for CheckConfigSaveState.
                if (m_items.Count != 0 && m_activeItem?.Info != null && canSaveCarouselPosition)
                {
                    if (sessionPath != MySandboxGame.Config.LastSelectedWorldInfoSessionPath)
                    {
                        MySandboxGame.Config.LastSelectedWorldInfoSessionPath = sessionPath;
                        m_configSaveNeeded = true;
                    }
                }
                else
                {
                    MySandboxGame.Config.LastSelectedWorldInfoSessionPath = string.Empty;
                    m_configSaveNeeded = true;
                }
            }
            // Places the gamepad X glyph just left of the centred Start caption, the same way as
            // the Refresh glyph.
            m_startConsoleButtonLabel.Position = m_buttonStart.Position - new Vector2(MyGuiManager.MeasureString(m_buttonStart.TextFont, m_buttonStart.Text, m_buttonStart.TextScale).X / 2f, 0f) - new Vector2(MyGuiManager.MeasureString(m_startConsoleButtonLabel.Font, m_startConsoleButtonLabel.Text, m_startConsoleButtonLabel.TextScale).X / 2f, 0f) + new Vector2(START_BUTTON_LABEL_OFFSET, 0f);
            m_startConsoleButtonLabel.Visible = MyInput.Static.IsJoystickLastUsed;
            bool isLocalModCampaign = false;
            if (m_guiItems.Count > 0)
            {
                DataItem data = m_guiItems[m_activeItemIndex].GetData();
                isLocalModCampaign = data != null && data.CampaignOb != null && data.CampaignOb.IsLocalMod;
            }
            // A local mod campaign turns Customize into Publish.
            m_buttonCustomize.Text = MyTexts.GetString(isLocalModCampaign ? MyCommonTexts.LoadScreenButtonPublish : MyCommonTexts.Button_Customize);
            CommunityControlsRefresh();
            return true;
        }

        /// <summary>
        /// Pairs records and cards by position; any extra records or cards stay unbound.
        /// </summary>
        private void BindItemsToGUI()
        {
            int count = Math.Min(m_items.Count, m_guiItems.Count);
            for (int i = 0; i < count; i++)
            {
                m_guiItems[i].SetData(m_items[i], i);
            }
        }

        /// <summary>
        /// Requests a slide of amount items: positive toward lower indices, negative toward higher
        /// ones. While an animation runs it only multiplies the current speed, by 2 for the mouse
        /// wheel and 1.2 otherwise. Speed grows with distance, so a 3-item click shift at 0.0855
        /// gives 0.2565 per frame. In finite mode an out-of-range target is replaced by a shift of
        /// count minus one items in the opposite direction and tried again.
        /// </summary>
        private void ShiftItems(int amount, float speed)
        {
            // The description is disabled while the carousel moves; Update enables it again once
            // idle.
            m_description.Enabled = false;
            if (m_items.Count == 0)
            {
                return;
            }
            if (IsAnimating)
            {
                if (MyInput.Static.DeltaMouseScrollWheelValue() != 0)
                {
                    m_animationSpeed *= CAROUSEL_SPEEDUP_MOUSE;
                    return;
                }
                m_animationSpeed *= CAROUSEL_SPEEDUP;
                return;
            }
            int newIndex = m_activeItemIndex - amount;
            if (!MyFakes.USE_SCENARIOSELECTION_NEWGAME_SCREEN_INFINITECAROUSEL || m_guiItems.Count < MAX_DISPLAYED_ITEMS_CAROUSEL)
            {
                if (newIndex < 0)
                {
                    amount = -m_items.Count + 1;
                    ShiftItems(amount, speed);
                    return;
                }
                if (newIndex >= m_items.Count)
                {
                    amount = m_items.Count - 1;
                    ShiftItems(amount, speed);
                    return;
                }
            }
            m_animationDelinearizingValue = Math.Abs(amount);
            m_animationSpeed = speed * Math.Abs(amount);
            m_animationLinearCurrent = 0f;
            m_animationLinearNext = amount;
        }

        /// <summary>
        /// Shows joystick-only controls only when the gamepad was used last and PC-only controls
        /// only otherwise. Each is also subject to the Browse-item, animation and community
        /// conditions for controls in those lists. Carousel arrows are hidden whenever there is at
        /// most one card.
        /// </summary>
        private void UpdateVisibilityForConsoleElements()
        {
            foreach (MyGuiControlBase control in m_visibleOnlyForJoystick)
            {
                if (m_guiItems.Count <= 1 && (control == m_buttonLeftConsole || control == m_buttonLeftPc || control == m_buttonRightConsole || control == m_buttonRightPc))
                {
                    control.Visible = false;
                    continue;
                }
                control.Visible = MyInput.Static.IsJoystickLastUsed
                    && (m_visibleOnlyForCommunityItem.Contains(control) && IsCommunityCategorySelected && m_activeItemIndex == 0 || !m_visibleOnlyForCommunityItem.Contains(control))
                    && (m_hideDuringAnimation.Contains(control) && !IsAnimating || !m_hideDuringAnimation.Contains(control))
                    && (m_visibleOnlyForCommunity.Contains(control) && IsCommunityCategorySelected || !m_visibleOnlyForCommunity.Contains(control));
            }
            foreach (MyGuiControlBase control in m_visibleOnlyForPC)
            {
                if (m_guiItems.Count <= 1 && (control == m_buttonLeftConsole || control == m_buttonLeftPc || control == m_buttonRightConsole || control == m_buttonRightPc))
                {
                    control.Visible = false;
                    continue;
                }
                control.Visible = !MyInput.Static.IsJoystickLastUsed
                    && (m_visibleOnlyForCommunityItem.Contains(control) && IsCommunityCategorySelected && m_activeItemIndex == 0 || !m_visibleOnlyForCommunityItem.Contains(control))
                    && (m_hideDuringAnimation.Contains(control) && !IsAnimating || !m_hideDuringAnimation.Contains(control))
                    && (m_visibleOnlyForCommunity.Contains(control) && IsCommunityCategorySelected || !m_visibleOnlyForCommunity.Contains(control));
            }
        }

        /// <summary>
        /// Positions, scales and fades every card by its distance from the centre, shifted by the
        /// current animation fraction. Cards more than 2.5 items away are hidden. It then updates
        /// the visibility of controls hidden during animation and of the description.
        /// </summary>
        public void RescaleCarouselItems()
        {
            float visibleRange = 2.5f;
            // With the infinite carousel on and enough cards, cards from the far end fill the gaps
            // beside the first and last positions. With 8 cards, active 0 and fraction 0,
            // overflowLeft = floor(2.5) = 2, so card 7 gets offset -1 and card 6 gets offset -2,
            // both appearing left of card 0.
            float currentPosition = m_activeItemIndex - m_animationValueCurrent;
            int overflowLeft = currentPosition - visibleRange < 0f ? (int)Math.Floor(Math.Abs(currentPosition - visibleRange)) : 0;
            int overflowRight = currentPosition + visibleRange > m_guiItems.Count - 1 ? (int)Math.Round(Math.Abs(currentPosition + visibleRange - (m_guiItems.Count - 1))) : 0;
            for (int i = m_guiItems.Count - 1; i >= 0; i--)
            {
                float offset = i - m_activeItemIndex + m_animationValueCurrent;
                if (MyFakes.USE_SCENARIOSELECTION_NEWGAME_SCREEN_INFINITECAROUSEL && m_guiItems.Count >= MAX_DISPLAYED_ITEMS_CAROUSEL)
                {
                    if (overflowLeft > 0 && i >= m_guiItems.Count - overflowLeft)
                    {
                        offset = -m_activeItemIndex - (m_guiItems.Count - i) + m_animationValueCurrent;
                    }
                    if (overflowRight > 0 && i <= overflowRight - 1)
                    {
                        offset = m_guiItems.Count - m_activeItemIndex + i + m_animationValueCurrent;
                    }
                }
                // coef is the active index plus the offset, so the Compute functions get the
                // offset back as coef minus the active index.
                float coef = m_activeItemIndex + offset;
                if (Math.Abs(offset) > visibleRange)
                {
                    m_guiItems[i].Visible = false;
                }
                else
                {
                    m_guiItems[i].Visible = true;
                    float scale = ComputeScale(coef);
                    float scale2 = ComputeScale2(coef);
                    Vector2 position = ComputePosition(coef, scale);
                    m_guiItems[i].SetScale(scale);
                    // Caption opacity is scale × 0.92. Image opacity rises toward 1 at the centre:
                    // the centre card gives 1, and a neighbour at scale 0.683 gives about 0.628.
                    m_guiItems[i].SetOpacity(m_guiItems[i].GetData().IsEnabled, scale * DEFAULT_OPACITY, scale * ((1f - scale2) * DEFAULT_OPACITY + scale2));
                    m_guiItems[i].SetPosition(position);
                }
            }
            foreach (MyGuiControlBase control in m_hideDuringAnimation)
            {
                control.Visible = !IsAnimating
                    && (m_visibleOnlyForCommunityItem.Contains(control) && IsCommunityCategorySelected && m_activeItemIndex == 0 || !m_visibleOnlyForCommunityItem.Contains(control))
                    && (m_visibleOnlyForJoystick.Contains(control) && MyInput.Static.IsJoystickLastUsed || !m_visibleOnlyForJoystick.Contains(control));
            }
            m_description.Visible = !IsAnimating && m_activeItem != null && m_activeItem.DescriptionText != null && !string.IsNullOrEmpty(m_activeItem.DescriptionText.ToString());
            CommunityControlsRefresh();
        }

        /// <summary>
        /// Per-frame driver. It refreshes glyph visibility when the input device changes, and
        /// advances any running animation unless a held press has moved more than 0.02. It also
        /// fades the arrows away from whole-item positions and retries a deferred community reload.
        /// </summary>
        public override bool Update(bool hasFocus)
        {
            bool result = base.Update(hasFocus);
            if (m_joystickLastUsed != MyInput.Static.IsJoystickLastUsed)
            {
                m_joystickLastUsed = MyInput.Static.IsJoystickLastUsed;
                UpdateVisibilityForConsoleElements();
            }
            // Speed decays every frame but stays at 0.02 or more while a target remains. In drift
            // mode, once speed reaches the minimum the target collapses to 0, so the carousel
            // settles on the nearest item.
            if (IsAnimating && Math.Abs(ScrollAmount) < 0.02f)
            {
                m_description.Enabled = false;
                if (m_letItDrift)
                {
                    m_animationSpeed *= SHIFT_SPEED_SLIDE_SLOWDOWN;
                }
                else
                {
                    m_animationSpeed *= SHIFT_SPEED_SLOWDOWN;
                }
                if (m_animationLinearCurrent != m_animationLinearNext && m_animationSpeed < SHIFT_SPEED_MINIMUM)
                {
                    m_animationSpeed = SHIFT_SPEED_MINIMUM;
                }
                if (m_letItDrift && m_animationSpeed <= SHIFT_SPEED_MINIMUM)
                {
                    m_animationLinearNext = 0;
                }
                if (m_animationLinearCurrent < m_animationLinearNext)
                {
                    // Arrival: the remaining offset is committed to the index, all animation state
                    // is reset and a tick sound plays.
                    if (m_animationLinearCurrent + m_animationSpeed >= m_animationLinearNext)
                    {
                        SetActiveIndex(m_activeItemIndex - m_animationLinearNext, false, true);
                        m_animationLinearCurrent = m_animationLinearNext = 0;
                        m_animationSpeed = 0f;
                        m_animationValueCurrent = 0f;
                        m_letItDrift = false;
                        MyGuiSoundManager.PlaySound(GuiSounds.MouseOver);
                    }
                    else
                    {
                        RescaleTransitionSineSymmetric(m_animationLinearCurrent);
                        // A tick plays as the position crosses zero.
                        if (m_animationLinearCurrent < 0f && m_animationLinearCurrent + m_animationSpeed > 0f)
                        {
                            MyGuiSoundManager.PlaySound(GuiSounds.MouseOver);
                        }
                        m_animationLinearCurrent += m_animationSpeed;
                        RescaleTransitionSineSymmetric(m_animationLinearCurrent);
                    }
                }
                else if (m_animationLinearCurrent > m_animationLinearNext)
                {
                    if (m_animationLinearCurrent - m_animationSpeed <= m_animationLinearNext)
                    {
                        SetActiveIndex(m_activeItemIndex + m_animationLinearNext, false, true);
                        m_animationLinearCurrent = m_animationLinearNext = 0;
                        m_animationSpeed = 0f;
                        m_animationValueCurrent = 0f;
                        m_letItDrift = false;
                        MyGuiSoundManager.PlaySound(GuiSounds.MouseOver);
                    }
                    else
                    {
                        RescaleTransitionSineSymmetric(m_animationLinearCurrent);
                        if (m_animationLinearCurrent > 0f && m_animationLinearCurrent - m_animationSpeed < 0f)
                        {
                            MyGuiSoundManager.PlaySound(GuiSounds.MouseOver);
                        }
                        m_animationLinearCurrent -= m_animationSpeed;
                        RescaleTransitionSineSymmetric(m_animationLinearCurrent);
                    }
                }
                // Fractional part used for layout: -0.55 for a linear value of -0.55 or -1.55.
                m_animationValueCurrent = m_animationLinearCurrent - (int)m_animationLinearCurrent;
                // Once the fraction passes half an item the nearest index changes: active 3 with
                // fraction -0.55 rounds to 4.
                int newIndex = (int)Math.Round(m_activeItemIndex - m_animationValueCurrent);
                if (!MyFakes.USE_SCENARIOSELECTION_NEWGAME_SCREEN_INFINITECAROUSEL || m_guiItems.Count < MAX_DISPLAYED_ITEMS_CAROUSEL)
                {
                    if (newIndex > m_guiItems.Count - 1)
                    {
                        newIndex = m_guiItems.Count - 1;
                        m_animationLinearNext = 0;
                    }
                    if (newIndex < 0)
                    {
                        newIndex = 0;
                        m_animationLinearNext = 0;
                    }
                }
                // Rebases after an index change so the layout stays continuous. In the right-arrow
                // case the fraction -0.55 becomes 0.45, the linear value becomes 0.45 and a target
                // of -1 shrinks to 0; the animation then eases from 0.45 back to 0 and ends.
                if (newIndex != m_activeItemIndex)
                {
                    SetActiveIndex(newIndex, false, true);
                    if (m_animationValueCurrent > 0f)
                    {
                        m_animationValueCurrent--;
                        m_animationLinearCurrent = m_animationValueCurrent;
                        if (m_animationLinearNext != 0)
                        {
                            m_animationLinearNext = Math.Abs(m_animationLinearNext) - 1;
                        }
                    }
                    else
                    {
                        m_animationValueCurrent++;
                        m_animationLinearCurrent = m_animationValueCurrent;
                        if (m_animationLinearNext != 0)
                        {
                            m_animationLinearNext = -Math.Abs(m_animationLinearNext) + 1;
                        }
                    }
                    // A drift that still has more than one item to go loses 30% of its speed at
                    // each rollover.
                    if (m_letItDrift && Math.Abs(m_animationLinearNext) > 1)
                    {
                        m_animationSpeed *= SHIFT_SPEED_SLIDE_SLOWDOWN_ON_ROLLOVER;
                    }
                }
                RescaleCarouselItems();
            }
            else if (!m_description.Enabled)
            {
                m_description.Enabled = true;
            }
            // Keeps the layout fraction within (-1, 1) after drag updates.
            if (m_animationValueCurrent <= -1f)
            {
                m_animationValueCurrent++;
            }
            else if (m_animationValueCurrent >= 1f)
            {
                m_animationValueCurrent--;
            }
            // Arrow opacity peaks at whole positions and fades out within 0.2 of them. A linear
            // value of 2.9 is 0.1 from a whole item, giving alpha 1 - 0.5 = 0.5; at a distance of
            // 0.2 or more the alpha is 0.
            float distanceFromWhole = Math.Abs(m_animationLinearCurrent % 1f);
            if (distanceFromWhole > 0.5f)
            {
                distanceFromWhole = 1f - distanceFromWhole;
            }
            float arrowAlpha = 0f;
            if (distanceFromWhole < 0.2f)
            {
                arrowAlpha = 1f - 5f * distanceFromWhole;
            }
            Vector4 arrowColor = new Vector4(arrowAlpha);
            m_buttonLeftPc.ColorMask = arrowColor;
            m_buttonRightPc.ColorMask = arrowColor;
            m_buttonLeftConsole.Alpha = arrowAlpha;
            m_buttonRightConsole.Alpha = arrowAlpha;
            // Retried every frame; ReloadCarouselCommunity defers again while the carousel is
            // still animating.
            if (m_delayedCommunityCarouselRefresh)
            {
                ReloadCarouselCommunity(m_activeItemIndex);
            }
            return result;
        }

        /// <summary>
        /// Creates a card, wires its click handlers, binds its record and adds it to Controls;
        /// callers keep it in m_guiItems.
        /// </summary>
        private CarouselGUIItem BuildGuiItem(DataItem data, int index)
        {
            CarouselGUIItem guiItem = new CarouselGUIItem(m_itemSize, ITEM_SPACING, m_itemPositionOffset);
            guiItem.OnItemClicked += OnItemClicked;
            guiItem.OnItemDoubleClicked += OnItemDoubleClicked;
            guiItem.SetData(data, index);
            Controls.Add(guiItem);
            return guiItem;
        }

        /// <summary>
        /// Clicking a side card slides it to the centre. Clicks during an animation or after a
        /// drag-sized move are ignored, and a click on a non-focused card clears its double-click
        /// timer so the press that moves it cannot also launch it. When the distance is more than
        /// half the card count, the shorter way round is taken: 10 cards, active 1, clicked 8 gives
        /// shift 7, replaced by -3.
        /// </summary>
        private void OnItemClicked(CarouselGUIItem item)
        {
            if (IsAnimating || Math.Abs(ScrollAmount) >= 0.02f)
            {
                return;
            }
            if (item.GetData() != m_activeItem)
            {
                item.SuppressDoubleClick();
            }
            int clickedIndex = -1;
            for (int i = 0; i < m_guiItems.Count; i++)
            {
                if (m_guiItems[i] == item)
                {
                    clickedIndex = i;
                    break;
                }
            }
            int shift = clickedIndex - m_activeItemIndex;
            if (clickedIndex == -1 || shift == 0)
            {
                return;
            }
            m_letItDrift = false;
            if (Math.Abs(shift) > (int)(m_guiItems.Count / 2f))
            {
                if (shift > 0)
                {
                    shift = -(m_guiItems.Count - shift);
                }
                else
                {
                    shift = m_guiItems.Count + shift;
                }
            }
            ShiftItems(-shift, 0.0855f);
        }

        /// <summary>
        /// Each keystroke rebuilds the community list, keeping the current index while it is still
        /// in range.
        /// </summary>
        private void SBox_OnTextChanged(string newText)
        {
            ReloadCarouselCommunity(m_activeItemIndex);
        }

        /// <summary>
        /// A double click launches only the focused card.
        /// </summary>
        private void OnItemDoubleClicked(CarouselGUIItem item)
        {
            if (m_activeItem != item.GetData())
            {
                return;
            }
            m_activeItem.Action(m_activeItem);
        }

        /// <summary>
        /// Sine easing mirrored for negative inputs: 0.5 maps to sin(π/4) ≈ 0.707, and -0.5 to
        /// -0.707.
        /// </summary>
        public float RescaleTransitionSineSymmetric(float input)
        {
            return Math.Sign(input) * RescaleTransitionSine(Math.Abs(input));
        }

        public float RescaleTransitionSine(float input)
        {
            return (float)Math.Sin(input * Math.PI * 0.5);
        }

        /// <summary>
        /// Cubic falloff by distance from the centre, clamped at 0: distance 0 gives 1, distance 1
        /// gives 0.683, distance 2 gives 0.524.
        /// </summary>
        public float ComputeScale(float coef)
        {
            float distance = Math.Abs(coef - m_activeItemIndex);
            return Math.Max(-0.007f * distance * distance * distance + 0.1f * distance * distance + -0.41f * distance + 1f, 0f);
        }

        /// <summary>
        /// 1 at the centre, falling linearly to 0 at one item away; a distance of 0.3 gives 0.7.
        /// </summary>
        public float ComputeScale2(float coef)
        {
            float distance = coef - m_activeItemIndex;
            return Math.Max(1f - Math.Min(Math.Abs(distance), 1f), 0f);
        }

        /// <summary>
        /// Cubic curves for card placement, with the sign of the offset choosing the side. Distance
        /// 0 gives (0, -0.058) and distance 1 gives (±0.3455, 0.0306), so side cards sit lower.
        /// </summary>
        public Vector2 ComputePosition(float coef, float scale)
        {
            float offset = coef - m_activeItemIndex;
            float distance = Math.Abs(offset);
            float x = Math.Sign(offset) * (0.0095f * distance * distance * distance + -0.075f * distance * distance + 0.411f * distance + 0f);
            float y = 0.0036f * distance * distance * distance + -0.036f * distance * distance + 0.121f * distance + -0.058f;
            return new Vector2(x, y);
        }

        /// <summary>
        /// Finds the category button whose UserData holds the given id; returns null if none does.
        /// </summary>
        private MyGuiControlButton GetRelatedButton(MyDefinitionId defId)
        {
            foreach (MyGuiControlButton button in m_scenarioCategoryButtons)
            {
                if (button.UserData is MyDefinitionId categoryId && categoryId == defId)
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// Mouse drag scrolling in three phases. A new left press away from clickable controls
        /// records a precursor point; moving more than 0.02 horizontally while holding starts a
        /// drag anchored at the current point. Each held frame maps the total drag distance to an
        /// index and a fraction. On release, the last frame's speed becomes a fling in drift mode.
        /// </summary>
        public void HandleDragAndScrollInput()
        {
            Vector2 mousePosition = MyGuiManager.GetNormalizedCoordinateFromScreenCoordinate(MyInput.Static.GetMousePosition());
            if (!m_isOverClickableElement && m_items.Count > 0 && !m_dragAndScrollPoint.HasValue && MyInput.Static.IsNewLeftMousePressed())
            {
                m_dragAndScrollPrecursorPoint = mousePosition;
            }
            if (m_dragAndScrollPrecursorPoint.HasValue && !MyInput.Static.IsLeftMousePressed())
            {
                m_dragAndScrollPrecursorPoint = null;
            }
            if (m_dragAndScrollPrecursorPoint.HasValue && MyInput.Static.IsLeftMousePressed() && m_items.Count > 0 && Math.Abs((m_dragAndScrollPrecursorPoint.Value - mousePosition).X) > 0.02f)
            {
                m_dragAndScrollPoint = mousePosition;
                m_dragAndScrollLastPoint = m_dragAndScrollPoint.Value;
                m_guiActiveItemindexDragAndScroll = m_activeItemIndex;
                m_letItDrift = true;
                m_dragAndScrollPrecursorPoint = null;
                m_animationSpeedFromDragAndScroll = 0f;
            }
            if (m_dragAndScrollPoint.HasValue && m_items.Count > 0 && MyInput.Static.IsLeftMousePressed())
            {
                Vector2 currentPoint = MyGuiManager.GetNormalizedCoordinateFromScreenCoordinate(MyInput.Static.GetMousePosition());
                float delta = (m_dragAndScrollLastPoint - currentPoint).X;
                m_dragAndScrollDirection = delta > 0f;
                m_animationSpeedFromDragAndScroll = Math.Abs(delta * DRAGANDSCROLL_SPEEDUP);
                m_dragAndScrollLastPoint = currentPoint;
                float totalDrag = m_dragAndScrollPoint.Value.X - currentPoint.X;
                // Example: 5 items give m_oneItemDistance -0.18, so dragging 0.27 to the left
                // gives -1.5, which the loops turn into index +1 and fraction -0.5.
                m_animationValueCurrent = totalDrag / m_oneItemDistance;
                int index = m_guiActiveItemindexDragAndScroll;
                while (m_animationValueCurrent > 0.5f)
                {
                    index--;
                    m_animationValueCurrent--;
                }
                while (m_animationValueCurrent < -0.5f)
                {
                    index++;
                    m_animationValueCurrent++;
                }
                // In finite mode, dragging past either end is clamped to the end card with an
                // overshoot fraction of 0.2.
                if (!MyFakes.USE_SCENARIOSELECTION_NEWGAME_SCREEN_INFINITECAROUSEL || m_guiItems.Count < MAX_DISPLAYED_ITEMS_CAROUSEL)
                {
                    if (index > m_guiItems.Count - 1 || index >= m_guiItems.Count - 1 && m_animationValueCurrent < -0.2f)
                    {
                        index = m_guiItems.Count - 1;
                        m_animationValueCurrent = -0.2f;
                    }
                    if (index < 0 || index <= 0 && m_animationValueCurrent > 0.2f)
                    {
                        index = 0;
                        m_animationValueCurrent = 0.2f;
                    }
                    SetActiveIndex(index, false, true);
                }
                else if (index != m_activeItemIndex)
                {
                    SetActiveIndex(index, false, true);
                }
                if (m_animationLinearCurrent < 0f && m_animationValueCurrent > 0f && !m_dragAndScrollDirection)
                {
                    MyGuiSoundManager.PlaySound(GuiSounds.MouseOver);
                }
                if (m_animationLinearCurrent > 0f && m_animationValueCurrent < 0f && m_dragAndScrollDirection)
                {
                    MyGuiSoundManager.PlaySound(GuiSounds.MouseOver);
                }
                m_animationLinearCurrent = m_animationValueCurrent;
                RescaleCarouselItems();
                return;
            }
            // On release the fling uses the last frame's speed, and the target is round(speed /
            // 0.045) items: a final 0.01 move gives speed 0.08 and 2 items. A leftward drag makes
            // the target negative, so the carousel continues toward higher indices.
            if (m_dragAndScrollPoint.HasValue)
            {
                m_dragAndScrollPoint = null;
                if (m_animationValueCurrent != 0f)
                {
                    m_animationDelinearizingValue = 1f;
                }
                m_letItDrift = true;
                m_animationSpeed = m_animationSpeedFromDragAndScroll;
                int itemsToShift = (int)Math.Abs(Math.Round(m_animationSpeedFromDragAndScroll / SHIFT_SPEED));
                m_animationLinearNext = m_dragAndScrollDirection ? -itemsToShift : itemsToShift;
                RescaleCarouselItems();
                FocusedControl = null;
            }
        }

        /// <summary>
        /// Input order: first record whether the cursor is over clickable controls, then handle
        /// gamepad bumpers and Y, which end handling when used. Next come analog scrolling of the
        /// description and the left/right keys, gamepad switches or wheel for one-item shifts, and
        /// finally drag handling and the base screen.
        /// </summary>
        public override void HandleInput(bool receivedFocusInThisUpdate)
        {
            List<MyGuiControlBase> controlsUnderMouse = new List<MyGuiControlBase>();
            MyScreenManager.GetControlsUnderMouseCursor(controlsUnderMouse, true);
            m_isOverClickableElement = false;
            foreach (MyGuiControlBase control in controlsUnderMouse)
            {
                if (control is MyGuiControlButton || control is MyGuiControlImageButton || control is MyGuiControlSearchBox
                    || (control is MyGuiControlMultilineText multilineText && multilineText.ScrollbarV.Visible))
                {
                    m_isOverClickableElement = true;
                    break;
                }
            }
            if (HandleJoystickInput())
            {
                return;
            }
            float scroll = MyControllerHelper.IsControlAnalog(MyControllerHelper.CX_GUI, MyControlsGUI.SCROLL_DOWN, false) - MyControllerHelper.IsControlAnalog(MyControllerHelper.CX_GUI, MyControlsGUI.SCROLL_UP, false);
            if (Math.Abs(scroll) > float.Epsilon)
            {
                // Analog scrolling moves the description by a fraction of its page size.
                m_description.ScrollbarV.ChangeValue(MyControllerHelper.GAMEPAD_ANALOG_SCROLL_SPEED * scroll * m_description.ScrollbarV.PageSize);
            }
            if (MyControllerHelper.IsControl(MySpaceBindingCreator.CX_GUI, MyControlsGUI.SWITCH_GUI_LEFT, MyControlStateType.PRESSED, false, false) || MyInput.Static.IsKeyPress(MyKeys.Left) || !m_isOverClickableElement && MyInput.Static.DeltaMouseScrollWheelValue() > 0)
            {
                ShiftItems(1, SHIFT_SPEED);
                FocusedControl = null;
                return;
            }
            if (MyControllerHelper.IsControl(MySpaceBindingCreator.CX_GUI, MyControlsGUI.SWITCH_GUI_RIGHT, MyControlStateType.PRESSED, false, false) || MyInput.Static.IsKeyPress(MyKeys.Right) || !m_isOverClickableElement && MyInput.Static.DeltaMouseScrollWheelValue() < 0)
            {
                ShiftItems(-1, SHIFT_SPEED);
                FocusedControl = null;
                return;
            }
            HandleDragAndScrollInput();
            base.HandleInput(receivedFocusInThisUpdate);
        }

        /// <summary>
        /// X triggers Start when it is visible but does not end handling. The right and left
        /// bumpers move between categories and Y reloads the current one; these three return true.
        /// </summary>
        private bool HandleJoystickInput()
        {
            if (MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.BUTTON_X, MyControlStateType.NEW_PRESSED, false, false) && m_buttonStart.Visible)
            {
                m_buttonStart.RaiseButtonClicked();
            }
            if (SelectedScenarioCategoryDefinition != null && MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.RIGHT_BUTTON, MyControlStateType.NEW_PRESSED, false, false))
            {
                SelectOtherCategory(1);
                FocusedControl = null;
                return true;
            }
            if (SelectedScenarioCategoryDefinition != null && MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.LEFT_BUTTON, MyControlStateType.NEW_PRESSED, false, false))
            {
                SelectOtherCategory(-1);
                FocusedControl = null;
                return true;
            }
            if (MyControllerHelper.IsControl(MyControllerHelper.CX_GUI, MyControlsGUI.BUTTON_Y, MyControlStateType.NEW_PRESSED, false, false))
            {
                ScenarioSelection_ButtonClicked(m_selectedScenarioCategoryButton, true, 0, true);
                FocusedControl = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves to the neighbouring category in priority order, skipping disabled buttons by
        /// widening the offset, so offset 1 past a disabled neighbour tries 2 next. It stops
        /// silently at either end.
        /// </summary>
        private void SelectOtherCategory(int indexOffset)
        {
            int currentIndex = m_scenarioCategoryDefinitions.IndexOf(SelectedScenarioCategoryDefinition);
            if (currentIndex + indexOffset < 0 || m_scenarioCategoryDefinitions.Count <= currentIndex + indexOffset)
            {
                return;
            }
            MyGuiControlButton button = GetRelatedButton(m_scenarioCategoryDefinitions[currentIndex + indexOffset].Id);
            if (button != null)
            {
                if (!button.Enabled)
                {
                    SelectOtherCategory(indexOffset > 0 ? indexOffset + 1 : indexOffset - 1);
                    return;
                }
                button.RaiseButtonClicked();
            }
        }

        /// <summary>
        /// Draws a debug overlay of the animation state when the scenario debug menu is enabled,
        /// then the game logo at the anchor shared with the badge wall.
        /// </summary>
        public override bool Draw()
        {
            bool result = base.Draw();
            if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyDebugDrawSettings.DEBUG_DRAW_SCENARIO_DEBUG_MENU)
            {
                MyGuiManager.DrawString("Red", "m_animationValueCurrent " + m_animationValueCurrent.ToString(), new Vector2(0.02f, 0.1f), 1f);
                MyGuiManager.DrawString("Red", "m_animationSpeed " + m_animationSpeed.ToString(), new Vector2(0.02f, 0.15f), 1f);
                MyGuiManager.DrawString("Red", "m_activeIndex " + m_activeItemIndex.ToString(), new Vector2(0.02f, 0.2f), 1f);
                MyGuiManager.DrawString("Red", "m_animationLinearCurrent " + m_animationLinearCurrent.ToString(), new Vector2(0.02f, 0.25f), 1f);
                MyGuiManager.DrawString("Red", "m_animationLinearNext " + m_animationLinearNext.ToString(), new Vector2(0.02f, 0.3f), 1f);
                if (m_dragAndScrollPoint.HasValue)
                {
                    MyGuiManager.DrawString("Red", "DragAndScroll amount: " + (m_dragAndScrollPoint.Value.X - MyGuiManager.GetNormalizedCoordinateFromScreenCoordinate(MyInput.Static.GetMousePosition()).X), new Vector2(0.02f, 0.35f), 1f);
                }
                MyGuiManager.DrawString("Red", "m_guiItems visible count: " + m_guiItems.Where(x => x.Visible).Count().ToString(), new Vector2(0.02f, 0.4f), 1f);
            }
            m_myBadgeHelper.DrawGameLogo(m_transitionAlpha, MyGuiManager.ComputeFullscreenGuiCoordinate(MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, 44, 68), new Vector2(0.27600002f, 0.005f), LOGO_SCALE);
            return result;
        }

        public override string GetFriendlyName()
        {
            return "MyGuiScreenNewGameScenarioSelection";
        }

        /// <summary>
        /// Resets the intro video overlay to full white if an intro video screen exists.
        /// </summary>
        public override bool CloseScreen(bool isUnloading = false)
        {
            SetVideoOverlayColor(new Vector4(1f, 1f, 1f, 1f));
            return base.CloseScreen(isUnloading);
        }

        /// <summary>
        /// Saves a pending selection change before the base close handling runs.
        /// </summary>
        protected override void OnClosed()
        {
            CheckConfigSaveState();
            base.OnClosed();
        }

        private void CheckConfigSaveState()
        {
            if (m_configSaveNeeded)
            {
                m_configSaveNeeded = false;
                MySandboxGame.Config.Save();
            }
        }

        private void SetVideoOverlayColor(Vector4 color)
        {
            MyGuiScreenIntroVideo introVideo = MyScreenManager.GetFirstScreenOfType<MyGuiScreenIntroVideo>();
            if (introVideo == null)
            {
                return;
            }
            introVideo.OverlayColorMask = color;
        }

        /// <summary>
        /// Plain record for one carousel entry: display texts, image path, world, workshop or
        /// campaign source, and the action run on Start or double click. Id is its index in
        /// m_items.
        /// </summary>
        private class DataItem
        {
            public string Name;
            public Action<DataItem> Action;
            public MyWorldInfo Info;
            public MyWorkshopItem WItem;
            public StringBuilder CaptionText;
            public StringBuilder DescriptionText;
            public StringBuilder ButtonTextEnabled;
            public StringBuilder ButtonTextDisabled;
            public MyObjectBuilder_Campaign CampaignOb;
            public bool IsSpecialComunityItem;
            public string Texture;
            public int Id;
            private Func<bool> m_isEnabledFunc;

            /// <summary>
            /// Without a predicate every item counts as enabled.
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    if (m_isEnabledFunc == null)
                    {
                        return true;
                    }
                    return m_isEnabledFunc();
                }
            }

            /// <summary>
            /// Uses the disabled text only when the item is disabled and such text exists; never
            /// returns null.
            /// </summary>
            public StringBuilder ButtonText
            {
                get
                {
                    StringBuilder text;
                    if (IsEnabled || ButtonTextDisabled == null)
                    {
                        text = ButtonTextEnabled;
                    }
                    else
                    {
                        text = ButtonTextDisabled;
                    }
                    if (text == null)
                    {
                        text = new StringBuilder(string.Empty);
                    }
                    return text;
                }
            }

            public DataItem(string name, MyWorldInfo info, StringBuilder captionText, StringBuilder descriptionText, StringBuilder buttonTextEnabled, string texture, Action<DataItem> action, int id, StringBuilder buttonTextDisabled = null, Func<bool> isEnabled = null, MyWorkshopItem wItem = null, bool isSpecialComunityItem = false, MyObjectBuilder_Campaign cob = null)
            {
                Name = name;
                Action = action;
                CaptionText = captionText;
                DescriptionText = descriptionText;
                ButtonTextEnabled = buttonTextEnabled;
                ButtonTextDisabled = buttonTextDisabled;
                Texture = texture;
                WItem = wItem;
                Info = info;
                Id = id;
                CampaignOb = cob;
                IsSpecialComunityItem = isSpecialComunityItem;
                m_isEnabledFunc = isEnabled;
            }
        }

        /// <summary>
        /// One card: a framed image with a caption bar over it and a local-mod icon. It reports
        /// clicks and double clicks, is scaled and placed by the screen on each layout pass, and
        /// tracks whether the user owns the DLC its campaign needs.
        /// </summary>
        private class CarouselGUIItem : MyGuiControlParent
        {
            private static readonly Vector2 m_trueRatio = new Vector2(1f, 0.5f);
            private static readonly Vector2 m_imageOffset = new Vector2(0f, 0.09f);
            private static readonly Vector2 m_captionOffset = new Vector2(0f, 0f);
            private static readonly Vector2 m_upperImageOffset = new Vector2(0f, -0.2f);
            private static readonly Vector2 m_itemCompleteBackgroundPosition = new Vector2(0f, -0.041f);
            private static readonly float m_squaringRatio = MyGuiConstants.GUI_OPTIMAL_SIZE.X / MyGuiConstants.GUI_OPTIMAL_SIZE.Y;
            private static readonly float m_imageScale = 0.935f;
            private static readonly float m_nameBackgroundYSizeOvershoot = 0f;
            private static readonly float m_nameBackgroundYPositionCorrection = 0.002f;
            /// <summary>
            /// Two presses less than 200 ms apart count as a double click.
            /// </summary>
            private static readonly int m_doubleClickTime = 200;

            private MyGuiControlLabel m_text;
            private MyGuiControlImage m_image;
            private MyGuiControlParent m_nameBackground;
            private MyGuiControlImage m_thumbnailIcon;
            private int m_dataIndex;
            private Vector2 m_offset;
            private Vector2 m_baseSize;
            private DataItem m_data;
            public uint RequiredDlcId;
            public Action<CarouselGUIItem> OnItemClicked;
            public Action<CarouselGUIItem> OnItemDoubleClicked;
            private MyTimeSpan m_lastClickTime = new MyTimeSpan(0L);
            public bool HasAllDlcs = true;

            public CarouselGUIItem(Vector2 size, float space, Vector2 offset)
            {
                CanPlaySoundOnMouseOver = false;
                OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER;
                m_baseSize = size;
                m_offset = offset;
                Size = m_baseSize;
                Position = m_offset;

                m_image = new MyGuiControlImage();
                m_image.SetTexture("Textures\\GUI\\Icons\\scenarios\\PreviewCustomWorld.jpg");
                m_image.Position = m_imageOffset;
                m_image.BorderColor = MyGuiConstants.DISABLED_BUTTON_COLOR;
                m_image.BorderEnabled = true;
                m_image.BorderSize = 1;

                m_text = new MyGuiControlLabel
                {
                    OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER
                };
                m_text.Position = m_captionOffset;
                m_text.TextEnum = MyCommonTexts.SimpleNewGame_TheFirstJump;
                m_text.TextScale = 0.68f;
                m_text.Size = m_text.GetTextSize();

                m_nameBackground = new MyGuiControlParent(m_image.Position, new Vector2(m_image.Size.X, m_text.Size.Y))
                {
                    BackgroundTexture = DarkBackgroundTexture
                };

                m_thumbnailIcon = new MyGuiControlImage
                {
                    BackgroundTexture = MyGuiConstants.TEXTURE_RECTANGLE_DARK
                };
                m_thumbnailIcon.OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER;
                m_thumbnailIcon.SetTexture("Textures\\GUI\\Icons\\buttons\\LocalBlueprintIcon.dds");
                m_thumbnailIcon.Position = m_nameBackground.Position + new Vector2(m_nameBackground.Size.X / 2f - m_thumbnailIcon.Size.X / 2f, 0f);
                m_thumbnailIcon.Size = new Vector2(m_nameBackground.Size.Y, m_nameBackground.Size.Y);
                m_thumbnailIcon.Visible = false;

                Controls.Add(m_image);
                Controls.Add(m_nameBackground);
                Controls.Add(m_text);
                Controls.Add(m_thumbnailIcon);
            }

            /// <summary>
            /// Binds a record: image texture and size, caption (a campaign name replaces the record
            /// caption), local-mod icon, and DLC state for campaigns that name a DLC. The image is
            /// 0.935 of the card width, so a full 0.3495-wide card gives 0.327, and half that times
            /// the GUI aspect ratio high, rounded to three decimals.
            /// </summary>
            public void SetData(DataItem data, int index)
            {
                m_data = data;
                m_dataIndex = index;
                m_image.SetTexture(data.Texture);
                m_image.Size = new Vector2((float)Math.Round(Size.X * m_imageScale * m_trueRatio.X, 3), (float)Math.Round(m_squaringRatio * Size.X * m_imageScale * m_trueRatio.Y, 3));
                m_thumbnailIcon.SetTexture("Textures\\GUI\\Icons\\buttons\\LocalBlueprintIcon.dds");
                m_thumbnailIcon.Size = new Vector2(m_nameBackground.Size.Y, m_nameBackground.Size.Y);
                MyVisualScriptLogicProvider.SetTooltip(m_thumbnailIcon, MyTexts.GetString(MySpaceTexts.ScenarioSelectionScreen_LocalScenario));
                m_text.Text = data.CaptionText.ToString();
                m_text.SetMaxSize(m_image.Size);
                m_text.IsAutoEllipsisEnabled = true;
                if (data.CampaignOb != null)
                {
                    m_text.Text = data.CampaignOb.Name;
                }
                // Local mod campaigns show the icon, and the caption narrows to leave room for it.
                if (data.CampaignOb != null && data.CampaignOb.IsLocalMod)
                {
                    m_thumbnailIcon.Visible = true;
                    m_text.SetMaxWidth(m_nameBackground.Size.X - m_thumbnailIcon.Size.X);
                    m_text.RecalculateSize();
                }
                else
                {
                    m_thumbnailIcon.Visible = false;
                }
                if (!string.IsNullOrEmpty(m_data.Info?.ScfPath))
                {
                    MyObjectBuilder_Campaign campaign = MyCampaignManager.Static.GetCampaign(m_data.Info.ScfPath);
                    if (campaign != null && !string.IsNullOrEmpty(campaign.DLC))
                    {
                        RequiredDlcId = MyDLCs.GetDLC(campaign.DLC).AppId;
                        // The DLC counts as owned only if it is installed and Sync.MyId equals the
                        // game service user id.
                        if (MyGameService.IsDlcInstalled(RequiredDlcId) && Sync.MyId == MyGameService.UserId)
                        {
                            HasAllDlcs = true;
                            return;
                        }
                        HasAllDlcs = false;
                    }
                }
            }

            public DataItem GetData()
            {
                return m_data;
            }

            public int GetDataIndex()
            {
                return m_dataIndex;
            }

            public void ActivateAction()
            {
                if (m_data != null && m_data.Action != null)
                {
                    m_data.Action(m_data);
                }
            }

            /// <summary>
            /// Inside the card's bounds, a new press starts or completes a double click and a
            /// release fires a click; the base handler then runs as usual.
            /// </summary>
            public override MyGuiControlBase HandleInput()
            {
                Vector2 topLeft = GetPositionAbsoluteTopLeft();
                Vector2 size = GetPositionAbsoluteBottomRight() - topLeft;
                RectangleF area = new RectangleF(topLeft, size);
                if (area.Contains(MyGuiManager.MouseCursorPosition))
                {
                    if (MyInput.Static.IsNewPrimaryButtonPressed())
                    {
                        MyTimeSpan clickTime = MyTimeSpan.FromMilliseconds(MySandboxGame.TotalTimeInMilliseconds);
                        if (clickTime - m_lastClickTime < MyTimeSpan.FromMilliseconds(m_doubleClickTime))
                        {
                            OnItemDoubleClicked.InvokeIfNotNull(this);
                        }
                        m_lastClickTime = clickTime;
                    }
                    if (MyInput.Static.IsNewPrimaryButtonReleased())
                    {
                        OnItemClicked.InvokeIfNotNull(this);
                    }
                }
                return base.HandleInput();
            }

            /// <summary>
            /// Resizes the card, image, caption, name bar and icon in proportion to scale; here the
            /// image uses 0.965 of the card width.
            /// </summary>
            public void SetScale(float scale)
            {
                Size = new Vector2(m_baseSize.X * scale, m_baseSize.Y * scale);
                float aspectRatio = MyGuiConstants.GUI_OPTIMAL_SIZE.X / MyGuiConstants.GUI_OPTIMAL_SIZE.Y;
                m_image.Size = new Vector2((float)Math.Round(Size.X * IMAGE_SCALE * m_trueRatio.X, 3), (float)Math.Round(aspectRatio * Size.X * IMAGE_SCALE * m_trueRatio.Y, 3));
                m_text.Size = m_text.GetTextSize() * scale;
                m_text.SetMaxSize(m_image.Size);
                m_text.TextScale = ITEM_CAPTION_SCALE * scale;
                m_text.Position = m_captionOffset * scale;
                if (m_thumbnailIcon.Visible)
                {
                    m_text.SetMaxWidth(m_nameBackground.Size.X - m_thumbnailIcon.Size.X);
                    m_text.RecalculateSize();
                }
                // The name bar follows the caption and is slightly narrower than the image, with
                // values rounded to three decimals.
                m_nameBackground.Position = new Vector2((float)Math.Round(m_text.PositionX + NAME_BACKGROUND_X_OFFSET_POS * scale, 3), m_text.PositionY + m_nameBackgroundYPositionCorrection);
                m_nameBackground.Size = new Vector2((float)Math.Round(m_image.Size.X - NAME_BACKGROUND_X_OFFSET * scale, 3), m_text.Size.Y + m_nameBackgroundYSizeOvershoot);
                m_thumbnailIcon.Size = new Vector2(m_nameBackground.Size.Y, m_nameBackground.Size.Y);
                m_thumbnailIcon.Position = m_nameBackground.Position + new Vector2(m_nameBackground.Size.X / 2f - m_thumbnailIcon.Size.X / 2f, 0f);
                m_image.Position = m_imageOffset * scale;
            }

            /// <summary>
            /// Halves every opacity while a required DLC is missing, so 0.92 becomes 0.46.
            /// </summary>
            public void SetOpacity(bool enabled, float opacity, float opacityImg)
            {
                float dlcMultiplier = HasAllDlcs ? 1f : 0.5f;
                m_image.ColorMask = new Vector4(opacityImg * dlcMultiplier);
                m_text.ColorMask = new Vector4(opacity * dlcMultiplier);
                m_thumbnailIcon.ColorMask = new Vector4(opacityImg * dlcMultiplier);
                m_nameBackground.ColorMask = new Vector4(opacityImg * dlcMultiplier);
            }

            /// <summary>
            /// Adds the base offset of -0.05 in Y to the position from ComputePosition.
            /// </summary>
            public void SetPosition(Vector2 position)
            {
                Position = position + m_offset;
            }

            /// <summary>
            /// Resets the last press time so the next press cannot complete a double click.
            /// </summary>
            internal void SuppressDoubleClick()
            {
                m_lastClickTime = new MyTimeSpan(0L);
            }
        }
    }
}
