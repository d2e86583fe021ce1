// Engine stand-in: the builder of a spawn group (the prefabs and asteroids of an encounter, how often and where it spawns, the contract it may offer).
using System.Collections.Generic;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_SpawnGroupDefinition : MyObjectBuilder_DefinitionBase
    {
        public class SpawnGroupPrefab
        {
            public string SubtypeId;
            public Vector3 Position;
            public float Speed;
            public string BeaconText;
            public bool PlaceToGridOrigin;
            public string Behaviour;
            public float BehaviourActivationDistance = 1000f;
            public bool GpsGrid;
        }

        public class SpawnGroupVoxel
        {
            public string StorageName;
            public Vector3 Offset;
            public bool CenterOffset;
            public Quaternion? Orientation;
        }

        public float Frequency = 1f;
        public float SpawnRadius;
        public bool IsGlobalEncounter;
        public bool IsPlanetaryEncounter;
        public bool RandomizedPaint;
        public bool ReactorsOn = true;
        public bool EnableNpcResources;
        public List<SpawnGroupPrefab> Prefabs = new List<SpawnGroupPrefab>();
        public List<SpawnGroupVoxel> Voxels = new List<SpawnGroupVoxel>();
        public GlobalEncounterSettings GlobalEncounterSettings = new GlobalEncounterSettings();
        public PlanetaryInstallationSettings PlanetaryInstallationSettings = new PlanetaryInstallationSettings();
        public List<SubEncounter> FactionSubEncounters = new List<SubEncounter>();
        public List<SubEncounter> HostileSubEncounters = new List<SubEncounter>();
        public uint MinFactionSubEncounters;
        public int MaxFactionSubEncounters;
        public uint MinHostileSubEncounters;
        public int MaxHostileSubEncounters;
        public ContractTriggerData ContractTriggerSettings;

        /// <summary>The contract a player reaching the spawned encounter may get: its contract type, the chance of a trigger and the trigger's radius.</summary>
        public class ContractTriggerData
        {
            public string ContractSubtypeId;
            public float SpawnWeight;
            public float TriggerRadius;
        }
    }

    /// <summary>Where a global encounter spawns: its distance from the world's centre, or near a planet.</summary>
    public class GlobalEncounterSettings
    {
        public float PlanetProximitySpawnProbability;
        public int MinDistanceFromCenter;
        public int MaxDistanceFromCenter;
        public int MinPlanetProximityDistance;
        public int MaxPlanetProximityDistance;
    }

    /// <summary>The planets (by a part of their name) and voxel materials a planetary installation may stand on; empty allows all.</summary>
    public class PlanetaryInstallationSettings
    {
        public List<string> Planets = new List<string>();
        public List<string> VoxelMaterials = new List<string>();
    }

    /// <summary>A spawn group spawned around an encounter's core, how many times and how far from it.</summary>
    public class SubEncounter
    {
        public string SubtypeId;
        public int MinSpawnCount;
        public int MaxSpawnCount;
        public int MinDistanceFromCore;
        public int MaxDistanceFromCore;
    }
}
