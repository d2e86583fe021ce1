// Engine stand-in: the ids of the game's texts that the blocks, components and character screens show (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MySpaceTexts
    {
        public static readonly MyStringId Add = MyStringId.GetOrCompute("Add");
        public static readonly MyStringId Blank = MyStringId.GetOrCompute("Blank");
        public static readonly MyStringId BlockActionTitle_SetLightBlinkInterval = MyStringId.GetOrCompute("BlockActionTitle_SetLightBlinkInterval");
        public static readonly MyStringId BlockActionTitle_SetLightColor = MyStringId.GetOrCompute("BlockActionTitle_SetLightColor");
        public static readonly MyStringId BlockActionTitle_SetLightRadius = MyStringId.GetOrCompute("BlockActionTitle_SetLightRadius");
        public static readonly MyStringId BlockPropertyDescription_AnyoneCanUse = MyStringId.GetOrCompute("BlockPropertyDescription_AnyoneCanUse");
        public static readonly MyStringId BlockPropertyDescription_Stockpile = MyStringId.GetOrCompute("BlockPropertyDescription_Stockpile");
        public static readonly MyStringId BlockPropertyText_AnyoneCanUse = MyStringId.GetOrCompute("BlockPropertyText_AnyoneCanUse");
        public static readonly MyStringId BlockPropertyTitle_LightBlinkInterval = MyStringId.GetOrCompute("BlockPropertyTitle_LightBlinkInterval");
        public static readonly MyStringId BlockPropertyTitle_LightBlinkLength = MyStringId.GetOrCompute("BlockPropertyTitle_LightBlinkLength");
        public static readonly MyStringId BlockPropertyTitle_LightBlinkOffset = MyStringId.GetOrCompute("BlockPropertyTitle_LightBlinkOffset");
        public static readonly MyStringId BlockPropertyTitle_LightColor = MyStringId.GetOrCompute("BlockPropertyTitle_LightColor");
        public static readonly MyStringId BlockPropertyTitle_LightFalloff = MyStringId.GetOrCompute("BlockPropertyTitle_LightFalloff");
        public static readonly MyStringId BlockPropertyTitle_LightIntensity = MyStringId.GetOrCompute("BlockPropertyTitle_LightIntensity");
        public static readonly MyStringId BlockPropertyTitle_LightOffset = MyStringId.GetOrCompute("BlockPropertyTitle_LightOffset");
        public static readonly MyStringId BlockPropertyTitle_LightRadius = MyStringId.GetOrCompute("BlockPropertyTitle_LightRadius");
        public static readonly MyStringId BlockPropertyTitle_SignalReceiverToolbarOpen = MyStringId.GetOrCompute("BlockPropertyTitle_SignalReceiverToolbarOpen");
        public static readonly MyStringId BlockPropertyTitle_Stockpile = MyStringId.GetOrCompute("BlockPropertyTitle_Stockpile");
        public static readonly MyStringId BroadcastController_BroadcastTarget_Everyone = MyStringId.GetOrCompute("BroadcastController_BroadcastTarget_Everyone");
        public static readonly MyStringId BroadcastController_BroadcastTarget_Faction = MyStringId.GetOrCompute("BroadcastController_BroadcastTarget_Faction");
        public static readonly MyStringId BroadcastController_BroadcastTarget_Owner = MyStringId.GetOrCompute("BroadcastController_BroadcastTarget_Owner");
        public static readonly MyStringId BroadcastController_BroadcastTarget_Title = MyStringId.GetOrCompute("BroadcastController_BroadcastTarget_Title");
        public static readonly MyStringId BroadcastController_BroadcastTarget_Tooltip = MyStringId.GetOrCompute("BroadcastController_BroadcastTarget_Tooltip");
        public static readonly MyStringId BroadcastController_CustomName_Title = MyStringId.GetOrCompute("BroadcastController_CustomName_Title");
        public static readonly MyStringId BroadcastController_CustomName_Tooltip = MyStringId.GetOrCompute("BroadcastController_CustomName_Tooltip");
        public static readonly MyStringId BroadcastController_DetailInfo_AntispamCooldown = MyStringId.GetOrCompute("BroadcastController_DetailInfo_AntispamCooldown");
        public static readonly MyStringId BroadcastController_DetailInfo_MessagesInBuffer = MyStringId.GetOrCompute("BroadcastController_DetailInfo_MessagesInBuffer");
        public static readonly MyStringId BroadcastController_DetailInfo_NoAntenna = MyStringId.GetOrCompute("BroadcastController_DetailInfo_NoAntenna");
        public static readonly MyStringId BroadcastController_DetailInfo_NoFunctionalAntenna = MyStringId.GetOrCompute("BroadcastController_DetailInfo_NoFunctionalAntenna");
        public static readonly MyStringId BroadcastController_DetailInfo_NoMessages = MyStringId.GetOrCompute("BroadcastController_DetailInfo_NoMessages");
        public static readonly MyStringId BroadcastController_DetailInfo_OwnerOffline = MyStringId.GetOrCompute("BroadcastController_DetailInfo_OwnerOffline");
        public static readonly MyStringId BroadcastController_SendGps_Title = MyStringId.GetOrCompute("BroadcastController_SendGps_Title");
        public static readonly MyStringId BroadcastController_SendGps_Tooltip = MyStringId.GetOrCompute("BroadcastController_SendGps_Tooltip");
        public static readonly MyStringId BroadcastController_SetBroadcastTarget_Everyone = MyStringId.GetOrCompute("BroadcastController_SetBroadcastTarget_Everyone");
        public static readonly MyStringId BroadcastController_SetBroadcastTarget_Faction = MyStringId.GetOrCompute("BroadcastController_SetBroadcastTarget_Faction");
        public static readonly MyStringId BroadcastController_SetBroadcastTarget_Owner = MyStringId.GetOrCompute("BroadcastController_SetBroadcastTarget_Owner");
        public static readonly MyStringId BroadcastController_TransmitRandomMessage_Title = MyStringId.GetOrCompute("BroadcastController_TransmitRandomMessage_Title");
        public static readonly MyStringId BroadcastController_TransmitRandomMessage_Tooltip = MyStringId.GetOrCompute("BroadcastController_TransmitRandomMessage_Tooltip");
        public static readonly MyStringId BroadcastController_UseAntenna_Title = MyStringId.GetOrCompute("BroadcastController_UseAntenna_Title");
        public static readonly MyStringId BroadcastController_UseAntenna_Tooltip = MyStringId.GetOrCompute("BroadcastController_UseAntenna_Tooltip");
        public static readonly MyStringId Buff_GrindingSpeed_Name = MyStringId.GetOrCompute("Buff_GrindingSpeed_Name");
        public static readonly MyStringId Buff_MaximimHealth_Name = MyStringId.GetOrCompute("Buff_MaximimHealth_Name");
        public static readonly MyStringId Buff_MovementSpeed_Name = MyStringId.GetOrCompute("Buff_MovementSpeed_Name");
        public static readonly MyStringId DisplayName_Block_BroadcastController = MyStringId.GetOrCompute("DisplayName_Block_BroadcastController");
        public static readonly MyStringId EmotionBlock_Currently_Selected_Emotion = MyStringId.GetOrCompute("EmotionBlock_Currently_Selected_Emotion");
        public static readonly MyStringId EmotionControll_SelectedLCDs = MyStringId.GetOrCompute("EmotionControll_SelectedLCDs");
        public static readonly MyStringId EmotionControll_UsableLCDs = MyStringId.GetOrCompute("EmotionControll_UsableLCDs");
        public static readonly MyStringId NotificationHintJoystickPressToOpenControlPanel = MyStringId.GetOrCompute("NotificationHintJoystickPressToOpenControlPanel");
        public static readonly MyStringId NotificationHintPressToOpenDoor = MyStringId.GetOrCompute("NotificationHintPressToOpenDoor");
        public static readonly MyStringId NotificationHintPressToOpenTerminal = MyStringId.GetOrCompute("NotificationHintPressToOpenTerminal");
        public static readonly MyStringId NotificationHintPressToUseBillboard = MyStringId.GetOrCompute("NotificationHintPressToUseBillboard");
        public static readonly MyStringId Remove = MyStringId.GetOrCompute("Remove");
        public static readonly MyStringId SetValue_Action_SetLabel = MyStringId.GetOrCompute("SetValue_Action_SetLabel");
        public static readonly MyStringId SignalChannel_SetChannelAndSend_Action = MyStringId.GetOrCompute("SignalChannel_SetChannelAndSend_Action");
        public static readonly MyStringId SignalChannel_SetChannel_Action = MyStringId.GetOrCompute("SignalChannel_SetChannel_Action");
        public static readonly MyStringId SignalChannel_SetChannel_Title = MyStringId.GetOrCompute("SignalChannel_SetChannel_Title");
        public static readonly MyStringId SignalChannel_SetChannel_Tooltip = MyStringId.GetOrCompute("SignalChannel_SetChannel_Tooltip");
        public static readonly MyStringId SignalConnectivity_State_Inaccessible = MyStringId.GetOrCompute("SignalConnectivity_State_Inaccessible");
        public static readonly MyStringId SignalConnectivity_State_LaserConnected = MyStringId.GetOrCompute("SignalConnectivity_State_LaserConnected");
        public static readonly MyStringId SignalConnectivity_State_NoAntennas = MyStringId.GetOrCompute("SignalConnectivity_State_NoAntennas");
        public static readonly MyStringId SignalConnectivity_State_NoLaserLink = MyStringId.GetOrCompute("SignalConnectivity_State_NoLaserLink");
        public static readonly MyStringId SignalConnectivity_State_NotOperational = MyStringId.GetOrCompute("SignalConnectivity_State_NotOperational");
        public static readonly MyStringId SignalReceiver_RelationFilterTooltip_Everyone = MyStringId.GetOrCompute("SignalReceiver_RelationFilterTooltip_Everyone");
        public static readonly MyStringId SignalReceiver_RelationFilterTooltip_Faction = MyStringId.GetOrCompute("SignalReceiver_RelationFilterTooltip_Faction");
        public static readonly MyStringId SignalReceiver_RelationFilterTooltip_Owner = MyStringId.GetOrCompute("SignalReceiver_RelationFilterTooltip_Owner");
        public static readonly MyStringId SignalReceiver_RelationFilter_Everyone = MyStringId.GetOrCompute("SignalReceiver_RelationFilter_Everyone");
        public static readonly MyStringId SignalReceiver_RelationFilter_Faction = MyStringId.GetOrCompute("SignalReceiver_RelationFilter_Faction");
        public static readonly MyStringId SignalReceiver_RelationFilter_Owner = MyStringId.GetOrCompute("SignalReceiver_RelationFilter_Owner");
        public static readonly MyStringId SignalReceiver_RelationFilter_Title = MyStringId.GetOrCompute("SignalReceiver_RelationFilter_Title");
        public static readonly MyStringId SignalReceiver_SetRelationFilterAction_Everyone = MyStringId.GetOrCompute("SignalReceiver_SetRelationFilterAction_Everyone");
        public static readonly MyStringId SignalReceiver_SetRelationFilterAction_Faction = MyStringId.GetOrCompute("SignalReceiver_SetRelationFilterAction_Faction");
        public static readonly MyStringId SignalReceiver_SetRelationFilterAction_Owner = MyStringId.GetOrCompute("SignalReceiver_SetRelationFilterAction_Owner");
        public static readonly MyStringId SignalSender_SendSignalButton_Title = MyStringId.GetOrCompute("SignalSender_SendSignalButton_Title");
        public static readonly MyStringId SignalSender_SendSignalButton_Tooltip = MyStringId.GetOrCompute("SignalSender_SendSignalButton_Tooltip");
        public static readonly MyStringId TSS_FactionStationAdvert_AlreadyCollected = MyStringId.GetOrCompute("TSS_FactionStationAdvert_AlreadyCollected");
    }
}
