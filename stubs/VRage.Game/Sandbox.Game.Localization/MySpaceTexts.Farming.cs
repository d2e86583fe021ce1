// Engine stand-in: the ids of the texts the farm plot, the solar food generator and the services terminal show.
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MySpaceTexts
    {
        public static readonly MyStringId BlockPropertiesText_MaxRequiredInput = MyStringId.GetOrCompute("BlockPropertiesText_MaxRequiredInput");
        public static readonly MyStringId Notification_ControllableBlockIsDamaged = MyStringId.GetOrCompute("Notification_ControllableBlockIsDamaged");
        public static readonly MyStringId NotificationHintJoystickPressToOpenInventory = MyStringId.GetOrCompute("NotificationHintJoystickPressToOpenInventory");
        public static readonly MyStringId NotificationHintPressToOpenInventory = MyStringId.GetOrCompute("NotificationHintPressToOpenInventory");
        public static readonly MyStringId BlockPropertyProperties_CauseOfDeath = MyStringId.GetOrCompute("BlockPropertyProperties_CauseOfDeath");
        public static readonly MyStringId BlockPropertyProperties_CauseOfDeath_Damaged = MyStringId.GetOrCompute("BlockPropertyProperties_CauseOfDeath_Damaged");
        public static readonly MyStringId BlockPropertyProperties_CauseOfDeath_Exposure = MyStringId.GetOrCompute("BlockPropertyProperties_CauseOfDeath_Exposure");
        public static readonly MyStringId BlockPropertyProperties_CauseOfDeath_LowWater = MyStringId.GetOrCompute("BlockPropertyProperties_CauseOfDeath_LowWater");
        public static readonly MyStringId BlockPropertyProperties_CropHealth = MyStringId.GetOrCompute("BlockPropertyProperties_CropHealth");
        public static readonly MyStringId BlockPropertyProperties_CurrentCropType = MyStringId.GetOrCompute("BlockPropertyProperties_CurrentCropType");
        public static readonly MyStringId BlockPropertyProperties_CurrentEfficiencyLevel = MyStringId.GetOrCompute("BlockPropertyProperties_CurrentEfficiencyLevel");
        public static readonly MyStringId BlockPropertyProperties_CurrentProgress = MyStringId.GetOrCompute("BlockPropertyProperties_CurrentProgress");
        public static readonly MyStringId BlockPropertyProperties_GrowthProgress = MyStringId.GetOrCompute("BlockPropertyProperties_GrowthProgress");
        public static readonly MyStringId BlockPropertyProperties_GrowTime = MyStringId.GetOrCompute("BlockPropertyProperties_GrowTime");
        public static readonly MyStringId BlockPropertyProperties_NextOutputIn = MyStringId.GetOrCompute("BlockPropertyProperties_NextOutputIn");
        public static readonly MyStringId BlockPropertyProperties_WaterLevel = MyStringId.GetOrCompute("BlockPropertyProperties_WaterLevel");
        public static readonly MyStringId BlockPropertyProperties_WaterLevel_Empty = MyStringId.GetOrCompute("BlockPropertyProperties_WaterLevel_Empty");
        public static readonly MyStringId BlockPropertyProperties_WaterLevel_High = MyStringId.GetOrCompute("BlockPropertyProperties_WaterLevel_High");
        public static readonly MyStringId BlockPropertyProperties_WaterLevel_Low = MyStringId.GetOrCompute("BlockPropertyProperties_WaterLevel_Low");
        public static readonly MyStringId BlockPropertyProperties_WaterUsage = MyStringId.GetOrCompute("BlockPropertyProperties_WaterUsage");
        public static readonly MyStringId NotificationFarmPlotOccupied = MyStringId.GetOrCompute("NotificationFarmPlotOccupied");
        public static readonly MyStringId NotificationHintPressToHarvest = MyStringId.GetOrCompute("NotificationHintPressToHarvest");
        public static readonly MyStringId NotificationHintPressToOpenPlantManagement = MyStringId.GetOrCompute("NotificationHintPressToOpenPlantManagement");
        public static readonly MyStringId NotificationHintPressToOpenServicesTerminal = MyStringId.GetOrCompute("NotificationHintPressToOpenServicesTerminal");
        public static readonly MyStringId NotificationHintPressToPlant = MyStringId.GetOrCompute("NotificationHintPressToPlant");
    }
}
