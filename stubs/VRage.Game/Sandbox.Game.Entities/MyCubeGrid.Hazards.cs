// Engine stand-in: a grid's cells in world space and its index of blocks.
using System.Linq;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public MyCubeGrid()
        {
            Components.Add(new MyBlocksPruningStructureComponent());
        }

        public Vector3I WorldToGridInteger(Vector3D coords)
        {
            Vector3D local = Vector3D.Transform(coords, MatrixD.Invert(WorldMatrix)) / GridSize;
            return new Vector3I((int)System.Math.Round(local.X), (int)System.Math.Round(local.Y), (int)System.Math.Round(local.Z));
        }

        public MySlimBlock GetCubeBlock(Vector3I position) => CubeBlocks.FirstOrDefault(block => block.Position.Equals(position));

        public bool CubeExists(Vector3I position) => GetCubeBlock(position) != null;

        public Vector3I? RayCastBlocks(Vector3D worldStart, Vector3D worldEnd) => null;

        public float CalculateTotalIntegrity() => 0f;

        public void RayCastCells(Vector3D worldStart, Vector3D worldEnd, System.Collections.Generic.List<Vector3I> outHitPositions) { }
    }
}
