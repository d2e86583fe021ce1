using Sandbox;
using Sandbox.Game.AI.Pathfinding;
using Sandbox.Game.SessionComponents;
using SpaceEngineers.Game.SessionComponents;
using VRage;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    public class PathfindingTests
    {
        private static MyPathVertex Vertex(double x, double y, float radius = 0f) => new MyPathVertex { WorldPosition = new Vector3D(x, y, 0), Radius = radius };

        private static void Link(MyPathVertex a, MyPathVertex b)
        {
            a.Neighbours.Add(b);
            b.Neighbours.Add(a);
        }

        /// <summary>A path asked through the registered service passes only vertices wide enough for the ship.</summary>
        [Fact]
        public void PathAvoidsVerticesTooNarrowForTheShip()
        {
            MyGameHost.Reset();
            MyGameHost.RegisterAssembly(typeof(MyAutopilotPathfindingComponent).Assembly);
            MyGameHost.LoadWorldXml("<MyObjectBuilder_World xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'><SessionComponents>"
                + "<Component xsi:type='MyObjectBuilder_AutopilotPathfindingComponent' /></SessionComponents></MyObjectBuilder_World>");
            MyPathVertex start = Vertex(0, 0), narrow = Vertex(10, 0, 3f), wide = Vertex(10, 10, 8f), end = Vertex(20, 0);
            Link(start, narrow); Link(narrow, end); Link(start, wide); Link(wide, end);
            MyAutopilotPathfinding.Graph.AddRange(new[] { start, narrow, wide, end });
            var service = MyServiceManager.Instance.GetService<IMyPathfindingSessionComponent>();

            var path = service.FindAvoidPath(null, new Vector3D(-1, 0, 0), new Vector3D(21, 0, 0), 5f, out MyAutopilotPathfindingState state);
            Assert.Equal(MyAutopilotPathfindingState.PathFound, state);
            Assert.Equal(new[] { start, wide, end }, path.Vertices);

            wide.IsUsed = true;
            Assert.Null(service.FindAvoidPath(null, Vector3D.Zero, new Vector3D(20, 0, 0), 5f, out state));
            Assert.Equal(MyAutopilotPathfindingState.PathNotFound, state);
        }
    }
}
