// Engine stand-in: a vertex of the autopilot's navigation graph: where it is, how wide a ship it lets pass (0: any) and its neighbours.
using System.Collections.Generic;
using VRageMath;

namespace Sandbox.Game.AI.Pathfinding
{
    public partial class MyPathVertex
    {
        public Vector3D WorldPosition;

        public float Radius;

        public bool IsEnabled = true;

        public bool IsUsed;

        public List<MyPathVertex> Neighbours { get; } = new List<MyPathVertex>();
    }
}
