// Engine stand-in: billboards drawn in the world; nothing is drawn.
using VRage.Utils;
using VRageMath;

namespace VRage.Game
{
    public static partial class MyTransparentGeometry
    {
        public static void AddBillboardOriented(MyStringId material, Vector4 color, Vector3D origin, Vector3 leftVector, Vector3 upVector, float radius) { }
    }
}
