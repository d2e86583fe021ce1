// Engine stand-in: the pathfinding service that autopilots ask for paths that avoid obstacles.
using Sandbox.Game.AI.Pathfinding;
using VRage.Algorithms;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.Game.SessionComponents
{
    public interface IMyPathfindingSessionComponent
    {
        MyPath<MyPathVertex> FindAvoidPath(IMyEntity entity, Vector3D startPosition, Vector3D endPosition, float shipRadius, out MyAutopilotPathfindingState state);
    }
}
