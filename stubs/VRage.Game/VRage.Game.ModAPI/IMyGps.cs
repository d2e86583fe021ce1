// Engine stand-in: a GPS point of a player.
using VRageMath;

namespace VRage.Game.ModAPI
{
    public partial interface IMyGps
    {
        int Hash { get; }
        string Name { get; set; }
        string Description { get; set; }
        Vector3D Coords { get; set; }
        bool ShowOnHud { get; set; }
    }
}
