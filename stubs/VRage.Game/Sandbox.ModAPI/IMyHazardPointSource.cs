// Engine stand-in: a hazard source at a point, such as a block.
using VRageMath;

namespace Sandbox.ModAPI
{
    public partial interface IMyHazardPointSource : IMyHazardSource
    {
        Vector3D GetPosition();
    }
}
