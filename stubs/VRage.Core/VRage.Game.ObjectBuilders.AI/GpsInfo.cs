// Engine stand-in: a GPS point that an AI block goes to.
using VRageMath;

namespace VRage.Game.ObjectBuilders.AI
{
    public struct GpsInfo
    {
        public int Hash;

        public string Name;

        public Vector3D Position;
    }
}
