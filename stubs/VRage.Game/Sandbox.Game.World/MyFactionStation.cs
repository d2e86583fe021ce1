// Engine stand-in: a faction's station with the size of its safe zone, and the faction's colour.
using VRageMath;

namespace Sandbox.Game.World
{
    public partial class MyFactionStation : MyStation
    {
        public const float SAFEZONE_SIZE = 500f;
    }

    public partial class MyFaction
    {
        public Vector3 CustomColor { get; set; }
    }
}
