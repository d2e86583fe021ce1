// Engine stand-in: the world settings of global encounters, planetary encounters and NPC grid claims.
namespace VRage.Game
{
    public partial class MyObjectBuilder_SessionSettings
    {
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
    }
}
