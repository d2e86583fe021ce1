// Engine stand-in: the physics world. A ray hits the bodies created in it (on the box around their shape), the world's grids (on their
// blocks' cells) and its other top-most entities that have a box (on their box), where it enters them (not those it starts in), nearest
// first; each hit names its entity and its body.
using System;
using System.Collections.Generic;
using System.Linq;
using Havok;
using Sandbox.Game.Entities;
using VRage.Game.Entity;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.Engine.Physics
{
    public static partial class MyPhysics
    {
        public struct HitInfo
        {
            public Vector3D Position;

            public HkWorld.HitInfo HkHitInfo;
        }

        /// <summary>The bodies created in the physics world and not closed since.</summary>
        internal static readonly List<MyPhysicsBody> Bodies = new List<MyPhysicsBody>();

        public static HitInfo? CastRay(Vector3D from, Vector3D to, int raycastFilterLayer = 0)
        {
            List<HitInfo> hits = CastRay_AllHits(from, to, raycastFilterLayer);
            return hits.Count > 0 ? hits[0] : (HitInfo?)null;
        }

        // A ray cast whose hits are handed to a callback (at once here).
        public static void CastRayParallel(ref Vector3D from, ref Vector3D to, List<HitInfo> toList, int raycastCollisionFilter, Action<List<HitInfo>> callback)
        {
            CastRay(from, to, toList, raycastCollisionFilter);
            callback(toList);
        }

        // A ray cast that returns every hit along the ray, nearest first.
        public static List<HitInfo> CastRay_AllHits(Vector3D from, Vector3D to, int raycastFilterLayer = 0)
        {
            var line = new LineD(from, to);
            var hits = new List<(double Distance, HitInfo Hit)>();
            // The box is in the space of the line given (a grid's own, for its cells); a distance along it is one in the world.
            void Hit(BoundingBoxD box, LineD ray, IMyEntity entity, HkRigidBody body)
            {
                if (box.Min.X < box.Max.X && box.Intersects(ref ray, out double distance) && distance > 0)
                    hits.Add((distance, new HitInfo { Position = from + Vector3D.Normalize(to - from) * distance, HkHitInfo = new HkWorld.HitInfo { HitEntity = entity, Body = body } }));
            }
            foreach (MyEntity entity in MyEntities.GetEntities().Where(e => e.Parent == null && !e.MarkedForClose))
            {
                if (!(entity is MyCubeGrid grid))
                {
                    Hit(entity.PositionComp.WorldAABB, line, entity, null);
                    continue;
                }
                // A grid is hit where the ray enters the first cell along it that holds a block, other than the cell it starts in.
                var cells = new List<Vector3I>();
                grid.RayCastCells(from, to, cells);
                Vector3I startCell = grid.WorldToGridInteger(from);
                foreach (Vector3I cell in cells.Where(c => c != startCell && grid.CubeExists(c)).Take(1))
                {
                    var half = new Vector3D(grid.GridSize / 2, grid.GridSize / 2, grid.GridSize / 2);
                    var cellBox = new BoundingBoxD((Vector3D)cell * grid.GridSize - half, (Vector3D)cell * grid.GridSize + half);
                    MatrixD toGrid = grid.PositionComp.WorldMatrixNormalizedInv;
                    Hit(cellBox, new LineD(Vector3D.Transform(from, toGrid), Vector3D.Transform(to, toGrid)), grid, null);
                }
            }
            foreach (MyPhysicsBody body in Bodies.Where(b => b.Enabled && b.Shape.Capsule.HasValue && (b.Entity as MyEntity)?.MarkedForClose != true))
            {
                HkCapsuleShape capsule = body.Shape.Capsule.Value;
                var radius = new Vector3(capsule.Radius, capsule.Radius, capsule.Radius);
                BoundingBox box = new BoundingBox(capsule.VertexA - radius, capsule.VertexA + radius).Include(new BoundingBox(capsule.VertexB - radius, capsule.VertexB + radius));
                Hit(new MyOrientedBoundingBoxD(box, body.RigidBody.WorldMatrix).GetAABB(), line, body.Entity, body.RigidBody);
            }
            return hits.OrderBy(h => h.Distance).Select(h => h.Hit).ToList();
        }

        // A ray cast that lists every hit, nearest first.
        public static void CastRay(Vector3D from, Vector3D to, List<HitInfo> toList, int raycastFilterLayer = 0)
        {
            toList.Clear();
            toList.AddRange(CastRay_AllHits(from, to, raycastFilterLayer));
        }
    }
}
