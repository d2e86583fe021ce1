// Engine stand-in: the ids of the screens' help texts (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MySpaceTexts
    {
        public static readonly MyStringId BannerControl_Help_Open = MyStringId.GetOrCompute("BannerControl_Help_Open");
        public static readonly MyStringId DisplayName_Community = MyStringId.GetOrCompute("DisplayName_Community");
        public static readonly MyStringId DisplayName_OpenInCommunity = MyStringId.GetOrCompute("DisplayName_OpenInCommunity");
        public static readonly MyStringId Faction_Filter_None = MyStringId.GetOrCompute("Faction_Filter_None");
        public static readonly MyStringId MaxBackupSaves = MyStringId.GetOrCompute("MaxBackupSaves");
        public static readonly MyStringId None = MyStringId.GetOrCompute("None");
        public static readonly MyStringId ProgressScreen_LoadingWorld = MyStringId.GetOrCompute("ProgressScreen_LoadingWorld");
        public static readonly MyStringId ScenarioSelectionScreen_BrowseCommunity = MyStringId.GetOrCompute("ScenarioSelectionScreen_BrowseCommunity");
        public static readonly MyStringId ScenarioSelectionScreen_Filter = MyStringId.GetOrCompute("ScenarioSelectionScreen_Filter");
        public static readonly MyStringId ScenarioSelectionScreen_FilterAlphabetical = MyStringId.GetOrCompute("ScenarioSelectionScreen_FilterAlphabetical");
        public static readonly MyStringId ScenarioSelectionScreen_LocalScenario = MyStringId.GetOrCompute("ScenarioSelectionScreen_LocalScenario");
        public static readonly MyStringId ScenarioSelectionScreen_Sort = MyStringId.GetOrCompute("ScenarioSelectionScreen_Sort");
        public static readonly MyStringId ScreenBlueprintsRew_Tooltip_ButSort = MyStringId.GetOrCompute("ScreenBlueprintsRew_Tooltip_ButSort");
        public static readonly MyStringId ToolTipNewGameCustomGame_Mods = MyStringId.GetOrCompute("ToolTipNewGameCustomGame_Mods");
        public static readonly MyStringId ToolTipWorldSettingsMaxBackupSaves = MyStringId.GetOrCompute("ToolTipWorldSettingsMaxBackupSaves");
        public static readonly MyStringId ToolTipWorldSettingsMaxPlayer = MyStringId.GetOrCompute("ToolTipWorldSettingsMaxPlayer");
        public static readonly MyStringId ToolTipWorldSettingsModeCreative = MyStringId.GetOrCompute("ToolTipWorldSettingsModeCreative");
        public static readonly MyStringId ToolTipWorldSettingsModeSurvival = MyStringId.GetOrCompute("ToolTipWorldSettingsModeSurvival");
        public static readonly MyStringId ToolTipWorldSettingsOnlineMode = MyStringId.GetOrCompute("ToolTipWorldSettingsOnlineMode");
        public static readonly MyStringId UGC_ServiceNotAvailable_NoConsent = MyStringId.GetOrCompute("UGC_ServiceNotAvailable_NoConsent");
        public static readonly MyStringId WorldSettings_Tooltip_ButGrouping = MyStringId.GetOrCompute("WorldSettings_Tooltip_ButGrouping");
    }
}
