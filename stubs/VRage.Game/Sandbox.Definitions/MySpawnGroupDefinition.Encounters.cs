// Engine stand-in: a spawn group's encounter settings and contract trigger, loaded from its builder; its owner is the session's first NPC identity.
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Definitions;
using VRageMath;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_SpawnGroupDefinition))]
    public partial class MySpawnGroupDefinition
    {
        public partial class SpawnGroupPrefab
        {
            public string BeaconText;
            public bool PlaceToGridOrigin;
            public string Behaviour;
            public float BehaviourActivationDistance;
            public bool GpsGrid;
        }

        public class SpawnGroupVoxel
        {
            public string StorageName;
            public Vector3 Offset;
            public bool CenterOffset;
            public Quaternion? Orientation;
        }

        public float Frequency;
        public float SpawnRadius;
        public bool IsGlobalEncounter;
        public bool IsPlanetaryEncounter;
        public bool EnableNpcResources;
        public List<SpawnGroupVoxel> Voxels = new List<SpawnGroupVoxel>();
        public GlobalEncounterSettings GlobalEncounterSettings;
        public PlanetaryInstallationSettings PlanetaryInstallationSettings;
        public List<SubEncounter> FactionSubEncounters;
        public List<SubEncounter> HostileSubEncounters;
        public uint MinFactionSubEncounters;
        public int MaxFactionSubEncounters;
        public uint MinHostileSubEncounters;
        public int MaxHostileSubEncounters;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_SpawnGroupDefinition)builder;
            Frequency = ob.Frequency;
            SpawnRadius = ob.SpawnRadius;
            IsGlobalEncounter = ob.IsGlobalEncounter;
            IsPlanetaryEncounter = ob.IsPlanetaryEncounter;
            RandomizedPaint = ob.RandomizedPaint;
            ReactorsOn = ob.ReactorsOn;
            EnableNpcResources = ob.EnableNpcResources;
            Prefabs = ob.Prefabs.Select(p => new SpawnGroupPrefab { SubtypeId = p.SubtypeId, Position = p.Position, Speed = p.Speed, BeaconText = p.BeaconText, PlaceToGridOrigin = p.PlaceToGridOrigin, Behaviour = p.Behaviour, BehaviourActivationDistance = p.BehaviourActivationDistance, GpsGrid = p.GpsGrid }).ToList();
            Voxels = ob.Voxels.Select(v => new SpawnGroupVoxel { StorageName = v.StorageName, Offset = v.Offset, CenterOffset = v.CenterOffset, Orientation = v.Orientation }).ToList();
            GlobalEncounterSettings = ob.GlobalEncounterSettings;
            PlanetaryInstallationSettings = ob.PlanetaryInstallationSettings;
            FactionSubEncounters = ob.FactionSubEncounters;
            HostileSubEncounters = ob.HostileSubEncounters;
            MinFactionSubEncounters = ob.MinFactionSubEncounters;
            MaxFactionSubEncounters = ob.MaxFactionSubEncounters;
            MinHostileSubEncounters = ob.MinHostileSubEncounters;
            MaxHostileSubEncounters = ob.MaxHostileSubEncounters;
            if (ob.ContractTriggerSettings != null)
                ContractTriggerSettings = new ContractTriggerData { ContractSubtypeId = ob.ContractTriggerSettings.ContractSubtypeId, SpawnWeight = ob.ContractTriggerSettings.SpawnWeight, TriggerRadius = ob.ContractTriggerSettings.TriggerRadius };
        }

        public bool TryGetOwnerId(out long ownerId, bool checkNpcOwner = false)
        {
            ownerId = MySession.Static.Players.GetNPCIdentities().FirstOrDefault();
            return ownerId != 0;
        }
    }
}
