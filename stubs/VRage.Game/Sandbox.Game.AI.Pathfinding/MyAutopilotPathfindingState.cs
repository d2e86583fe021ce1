// Engine stand-in: how a pathfinding request ended.
namespace Sandbox.Game.AI.Pathfinding
{
    public enum MyAutopilotPathfindingState
    {
        Successfull,
        PathFound,
        PathNotFound,
        NoVertexFound,
    }
}
