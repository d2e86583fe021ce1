// Engine stand-in: the ids of the texts of the news popup and the new game screens (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId XBoxPermission_MultiplayerError = MyStringId.GetOrCompute("XBoxPermission_MultiplayerError");
        public static readonly MyStringId WorldFileCouldNotBeLoaded = MyStringId.GetOrCompute("WorldFileCouldNotBeLoaded");
        public static readonly MyStringId DialogTextDownloadModsFailed_NotEnoughSpace = MyStringId.GetOrCompute("DialogTextDownloadModsFailed_NotEnoughSpace");
        public static readonly MyStringId LatestNews = MyStringId.GetOrCompute("LatestNews");
        public static readonly MyStringId Close = MyStringId.GetOrCompute("Close");
        public static readonly MyStringId GoToStore = MyStringId.GetOrCompute("GoToStore");
        public static readonly MyStringId Back = MyStringId.GetOrCompute("Back");
        public static readonly MyStringId Button_Customize = MyStringId.GetOrCompute("Button_Customize");
        public static readonly MyStringId CategoryDefinition_ScenarioDescription = MyStringId.GetOrCompute("CategoryDefinition_ScenarioDescription");
        public static readonly MyStringId CustomizeScenario_BasicSettings = MyStringId.GetOrCompute("CustomizeScenario_BasicSettings");
        public static readonly MyStringId CustomizeScenario_ChooseMods = MyStringId.GetOrCompute("CustomizeScenario_ChooseMods");
        public static readonly MyStringId ErrorDescriptionTooLong = MyStringId.GetOrCompute("ErrorDescriptionTooLong");
        public static readonly MyStringId ErrorNameInvalid = MyStringId.GetOrCompute("ErrorNameInvalid");
        public static readonly MyStringId ErrorNameTooLong = MyStringId.GetOrCompute("ErrorNameTooLong");
        public static readonly MyStringId ErrorNameTooShort = MyStringId.GetOrCompute("ErrorNameTooShort");
        public static readonly MyStringId ErrorStartSessionNoUser = MyStringId.GetOrCompute("ErrorStartSessionNoUser");
        public static readonly MyStringId HelpText_Console_Back = MyStringId.GetOrCompute("HelpText_Console_Back");
        public static readonly MyStringId LoadScreenButtonPublish = MyStringId.GetOrCompute("LoadScreenButtonPublish");
        public static readonly MyStringId LoadingPleaseWait = MyStringId.GetOrCompute("LoadingPleaseWait");
        public static readonly MyStringId MaxPlayers = MyStringId.GetOrCompute("MaxPlayers");
        public static readonly MyStringId MessageBoxCaptionError = MyStringId.GetOrCompute("MessageBoxCaptionError");
        public static readonly MyStringId MessageBoxCaptionPleaseConfirm = MyStringId.GetOrCompute("MessageBoxCaptionPleaseConfirm");
        public static readonly MyStringId MessageBoxCaptionWarning = MyStringId.GetOrCompute("MessageBoxCaptionWarning");
        public static readonly MyStringId MessageBoxTextBlockLimitsInMP = MyStringId.GetOrCompute("MessageBoxTextBlockLimitsInMP");
        public static readonly MyStringId MessageBoxTextWorldExistsDownloadOverwrite = MyStringId.GetOrCompute("MessageBoxTextWorldExistsDownloadOverwrite");
        public static readonly MyStringId Refresh = MyStringId.GetOrCompute("Refresh");
        public static readonly MyStringId SimpleNewGame_Start = MyStringId.GetOrCompute("SimpleNewGame_Start");
        public static readonly MyStringId SimpleNewGame_TheFirstJump = MyStringId.GetOrCompute("SimpleNewGame_TheFirstJump");
        public static readonly MyStringId SortBy_CreationDate = MyStringId.GetOrCompute("SortBy_CreationDate");
        public static readonly MyStringId SortBy_None = MyStringId.GetOrCompute("SortBy_None");
        public static readonly MyStringId SortBy_UpdateDate = MyStringId.GetOrCompute("SortBy_UpdateDate");
        public static readonly MyStringId Start = MyStringId.GetOrCompute("Start");
        public static readonly MyStringId ToolTipWorldSettingsAutoSave = MyStringId.GetOrCompute("ToolTipWorldSettingsAutoSave");
        public static readonly MyStringId VisitStore = MyStringId.GetOrCompute("VisitStore");
        public static readonly MyStringId WorldInfo_Missing = MyStringId.GetOrCompute("WorldInfo_Missing");
        public static readonly MyStringId WorldSettings_AutoSave = MyStringId.GetOrCompute("WorldSettings_AutoSave");
        public static readonly MyStringId WorldSettings_GameMode = MyStringId.GetOrCompute("WorldSettings_GameMode");
        public static readonly MyStringId WorldSettings_GameModeCreative = MyStringId.GetOrCompute("WorldSettings_GameModeCreative");
        public static readonly MyStringId WorldSettings_GameModeSurvival = MyStringId.GetOrCompute("WorldSettings_GameModeSurvival");
        public static readonly MyStringId WorldSettings_Mods = MyStringId.GetOrCompute("WorldSettings_Mods");
        public static readonly MyStringId WorldSettings_ModsNeedExperimental = MyStringId.GetOrCompute("WorldSettings_ModsNeedExperimental");
        public static readonly MyStringId WorldSettings_OnlineMode = MyStringId.GetOrCompute("WorldSettings_OnlineMode");
        public static readonly MyStringId WorldSettings_OnlineModeFriends = MyStringId.GetOrCompute("WorldSettings_OnlineModeFriends");
        public static readonly MyStringId WorldSettings_OnlineModeOffline = MyStringId.GetOrCompute("WorldSettings_OnlineModeOffline");
        public static readonly MyStringId WorldSettings_OnlineModePrivate = MyStringId.GetOrCompute("WorldSettings_OnlineModePrivate");
        public static readonly MyStringId WorldSettings_OnlineModePublic = MyStringId.GetOrCompute("WorldSettings_OnlineModePublic");
        public static readonly MyStringId WorldSettings_Rating = MyStringId.GetOrCompute("WorldSettings_Rating");
        public static readonly MyStringId WorldSettings_Tooltip_Refresh = MyStringId.GetOrCompute("WorldSettings_Tooltip_Refresh");
    }
}
