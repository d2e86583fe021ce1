using System;
using System.Collections.Generic;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.SessionComponents.Planets
{
    /// <summary>
    /// Places a prefab on a planet's surface: upright against the planet's centre, its lowest point
    /// on the surface, and only where nothing but voxels takes up its volume.
    /// </summary>
    public static class MyPlanetSurfacePlacement
    {
        public static bool TryGetPlacementMatrix(MyPlanet planet, Vector3D surfacePoint, BoundingBox prefabBox, PlanetaryInstallationSettings settings, out MatrixD worldMatrix, Action<MyLogSeverity, string> feedback, MatrixD? rotationOverride = null)
        {
            Vector3D up = Vector3D.Normalize(surfacePoint - planet.PositionComp.GetPosition());
            worldMatrix = MatrixD.CreateWorld(Vector3D.Zero, Vector3D.CalculatePerpendicularVector(up), up);
            if (rotationOverride.HasValue)
            {
                worldMatrix = rotationOverride.Value * worldMatrix;
            }
            worldMatrix.Translation = surfacePoint - worldMatrix.Up * prefabBox.Min.Y;
            MyOrientedBoundingBoxD box = new MyOrientedBoundingBoxD(prefabBox, worldMatrix);
            return CheckFreeVolume(ref box, feedback);
        }

        public static bool CheckFreeVolume(ref MyOrientedBoundingBoxD box, Action<MyLogSeverity, string> feedback)
        {
            BoundingBoxD aabb = box.GetAABB();
            List<MyEntity> entities = new List<MyEntity>();
            MyGamePruningStructure.GetTopMostEntitiesInBox(ref aabb, entities, MyEntityQueryType.Both);
            foreach (MyEntity entity in entities)
            {
                if (!(entity is MyVoxelBase))
                {
                    feedback?.Invoke(MyLogSeverity.Debug, $"Spawn volume is taken by '{entity.DisplayName}'");
                    return false;
                }
            }
            return true;
        }
    }
}
