// Engine stand-in: a GPS point as the game makes it (name, place, colour, the entity it follows).
using System;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyGps : IMyGps
    {
        public int Hash => HashCode.Combine(Name, Coords);
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public Vector3D Coords { get; set; }
        public bool ShowOnHud { get; set; }
        public bool AlwaysVisible { get; set; }
        public TimeSpan? DiscardAt { get; set; }
        public Color GPSColor { get; set; }
        public bool IsGlobalEncounterGPS { get; set; }
        public long EntityId { get; set; }
        public string ContainerRemainingTime { get; set; }

        // The hash of a GPS point.
        public int CalculateHash() => Hash;

        // A GPS point's hash follows its fields, so there is nothing to update.
        public void UpdateHash() { }
    }
}
