// Engine stand-in: the settings of a session (saved in the world file).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_SessionSettings : MyObjectBuilder_Base
    {
        public int GridStorageMaxPerPlayer = 10;
        public int GridStorageQueueLimit = 5;
        public float GridStorageMinutesPerPCU = 0.01f;
        public float GridStorageRetrievalTimeMultiplier = 1f;
        public float GridStorageRetrievalTimeMinMinutes = 1f;
        public float GridStorageRetrievalTimeMaxMinutes = 30f;
        public float GridStorageExpediteCostPerSecond = 10f;
        public float GridStorageExpediteFactor = 1f;
        public bool GridStorageAllowsInventory = true;
        public bool TemporaryContainers = true;
        public bool EnableGamepadAimAssist = true;
        public int BroadcastControllerMaxOfflineTransmitDistance = 20000;
        public int GlobalEncounterCap = 1;
        public int GlobalEncounterTimer = 15;
        public bool GlobalEncounterEnableRemovalTimer = true;
        public int GlobalEncounterMinRemovalTimer = 90;
        public int GlobalEncounterMaxRemovalTimer = 180;
        public int GlobalEncounterRemovalTimeClock = 30;
        public int NPCGridClaimTimeLimit = 120;
        public bool EnablePlanetaryEncounters = true;
        public float PlanetaryEncounterTimerMin = 15f;
        public float PlanetaryEncounterTimerMax = 30f;
        public float PlanetaryEncounterTimerFirst = 5f;
        public float PlanetaryEncounterDespawnTimeout = 20f;
        public int PlanetaryEncounterExistingStructuresRange = 7000;
        public int PlanetaryEncounterAreaLockdownRange = 2000;
        public int PlanetaryEncounterPresenceRange = 3000;
        public int PlanetaryEncounterDesiredSpawnRange = 2000;
        public bool EnableRadiation = true;
        public float SolarRadiationIntensity = 1f;
        public float FoodConsumptionRate = 1f;
        public bool EnableCopyPaste = true;
        public short MaxBackupSaves = 5;
        public int TotalPCU = 600000;
    }
}
