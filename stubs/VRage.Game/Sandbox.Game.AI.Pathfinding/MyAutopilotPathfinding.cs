// Engine stand-in: the autopilot's navigation graph and its search. The engine builds the graph from the world;
// the stand-in searches the vertices put into Graph (the closest enabled vertex, then the shortest path by A*).
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Algorithms;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.Game.AI.Pathfinding
{
    public partial class MyAutopilotPathfinding
    {
        public static List<MyPathVertex> Graph { get; } = new List<MyPathVertex>();

        public void UpdateBeforeStart() { }

        public void UpdateAfterSimulation() { }

        public void UnloadData() { }

        public void DebugDraw() { }

        public MyAutopilotPathfindingState TryGetClosestVertex(IMyEntity entity, Vector3D position, Vector3D otherPosition, float shipRadius, out MyPathVertex vertex)
        {
            vertex = Graph.Where(v => v.IsEnabled).OrderBy(v => Vector3D.DistanceSquared(v.WorldPosition, position)).FirstOrDefault();
            return vertex != null ? MyAutopilotPathfindingState.Successfull : MyAutopilotPathfindingState.NoVertexFound;
        }

        /// <summary>The shortest path from start to end through vertices the predicate lets pass, or null.</summary>
        public MyPath<MyPathVertex> FindPath(MyPathVertex start, MyPathVertex end, Func<MyPathVertex, bool> vertexTraversable)
        {
            var cost = new Dictionary<MyPathVertex, double> { [start] = 0 };
            var previous = new Dictionary<MyPathVertex, MyPathVertex>();
            var open = new PriorityQueue<MyPathVertex, double>();
            open.Enqueue(start, Vector3D.Distance(start.WorldPosition, end.WorldPosition));
            while (open.TryDequeue(out MyPathVertex current, out _))
            {
                if (current == end)
                {
                    var path = new MyPath<MyPathVertex>();
                    for (MyPathVertex v = end; v != null; v = previous.GetValueOrDefault(v))
                        path.Vertices.Insert(0, v);
                    return path;
                }
                foreach (MyPathVertex next in current.Neighbours.Where(vertexTraversable))
                {
                    double nextCost = cost[current] + Vector3D.Distance(current.WorldPosition, next.WorldPosition);
                    if (cost.TryGetValue(next, out double known) && known <= nextCost)
                        continue;
                    cost[next] = nextCost;
                    previous[next] = current;
                    open.Enqueue(next, nextCost + Vector3D.Distance(next.WorldPosition, end.WorldPosition));
                }
            }
            return null;
        }
    }
}
