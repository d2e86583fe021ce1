// Engine stand-in: a destination of a path (a sphere around a point), and the pathfinding that tests whether one is reachable.
using VRageMath;

namespace Sandbox.Game.AI.Pathfinding
{
    public partial interface IMyDestinationShape
    {
    }

    public partial class MyDestinationSphere : IMyDestinationShape
    {
        private Vector3D m_center;

        private float m_radius;

        public MyDestinationSphere(ref Vector3D worldCenter, float radius) => Init(ref worldCenter, radius);

        public void Init(ref Vector3D worldCenter, float radius)
        {
            m_center = worldCenter;
            m_radius = radius;
        }
    }

    public partial interface IMyPathfinding
    {
        bool ReachableUnderThreshold(Vector3D begin, IMyDestinationShape end, float thresholdDistance);
    }
}
