/*
 * Sums radiation for one receiver from point sources mounted on blocks of nearby grids.
 * GetCurrentExposureImpl sizes a query sphere by the largest Range among radiation source
 * definitions and finds the non-preview grids inside it. It queries each grid's block pruning
 * structure for IMyHazardPointSource entries and adds each source's own exposure unless the active
 * occlusion strategy reports it blocked. The strategy is a nested IOcclusionCheckStrategy chosen
 * by name through SetOcclusionStrategy, with NoCheck as the default. When the hazard debug flag is
 * set, debug text for each source is queued on DebugDraw.
 */
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Engine.Physics;
using Sandbox.Engine.Utils;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Graphics;
using Sandbox.ModAPI;
using SpaceEngineers.Game.EntityComponents.Blocks;
using System;
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI.Ingame;
using VRage.Library.Collections;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.SessionComponents.HazardSources
{
    public class MyRadiationHazardBlock : MyRadiationHazardBase
    {
        /// <summary>
        /// Scratch list reused across grids to hold the pruning query results.
        /// </summary>
        private List<IMyHazardPointSource> m_buff;
        /// <summary>
        /// Largest source range; it stays null until the first query computes it and is not
        /// recomputed afterwards.
        /// </summary>
        private float? m_maxPossibleRadius;

        public override bool IgnoresSheltering => true;

        protected override float GetCurrentExposureImpl(IMyHazardReceiver receiver)
        {
            if (m_maxPossibleRadius == null)
            {
                m_maxPossibleRadius = 0f;
                foreach(var def in MyDefinitionManager.Static.GetEntityComponentDefinitions<MyRadiationSourceEntityComponentDefinition>())
                {
                    m_maxPossibleRadius = Math.Max(m_maxPossibleRadius.Value, def.Range);
                }
            }
            // With no radiation source definitions, or with every Range at zero, no block can
            // irradiate anyone.
            if (m_maxPossibleRadius == 0f)
                return 0f;

            BoundingSphereD queryBounds = new BoundingSphereD(receiver.GetPosition(), m_maxPossibleRadius.Value);
            List<MyEntity> entities = MyEntities.GetTopMostEntitiesInSphere(ref queryBounds);

            int srcCount = 0;
            float totalGain = 0f;
            foreach (MyEntity entity in entities)
            {
                MyCubeGrid grid;
                if (!((grid = entity as MyCubeGrid) != null && !grid.IsPreview))
                    continue;

                using (MyUtils.ReuseCollection(ref m_buff))
                {
                    // The query center is converted to the grid's integer cell coordinates and
                    // multiplied by GridSize, giving a grid-local position snapped to a cell for
                    // the pruning query; the radius stays in meters.
                    BoundingSphereD queryBoundsOnGrid = new BoundingSphereD(grid.WorldToGridInteger(queryBounds.Center) * grid.GridSize, queryBounds.Radius);
                    if (grid.Components.TryGet(out MyBlocksPruningStructureComponent pruning))
                    {
                        pruning.Query(queryBoundsOnGrid, m_buff);
                        foreach (IMyHazardPointSource source in m_buff)
                        {
                            Vector3D srcPos = source.GetPosition();
                            // Each source computes its own gain for this receiver; a zero gain
                            // skips the occlusion test and is drawn as "safe" in debug.
                            float gain = source.GetCurrentExposure(receiver);
                            if (gain != 0f)
                            {
                                // A gain reaches the total only when the current strategy finds
                                // the line from the source to the receiver clear.
                                if (!m_occlusionCheckStrategy.IsSourceOccluded(source, grid, entities, receiver))
                                {
                                    totalGain += gain;
                                    if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
                                    {
                                        DebugDraw += () =>
                                        {
                                            MyRenderProxy.DebugDrawText3D(srcPos, $"{gain:f2}", Color.Red, 1f, false, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, -1);
                                        };
                                    }
                                }
                                else if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
                                {
                                    DebugDraw += () =>
                                    {
                                        MyRenderProxy.DebugDrawText3D(srcPos, "x", Color.Green, 1f, false, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, -1);
                                    };
                                }
                            }
                            else if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
                            {
                                DebugDraw += () =>
                                {
                                    MyRenderProxy.DebugDrawText3D(srcPos, "safe", Color.Green, 1f, false, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, -1);
                                };
                            }
                            // Every source returned by the query is counted for the debug readout,
                            // whether or not it contributed.
                            srcCount++;
                        }
                        continue;
                    }
                }
            }
            // The entity list is emptied once every grid has been processed.
            entities.Clear();

            if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
            {
                DebugDraw += () =>
                {
                    MyRenderProxy.DebugDrawText2D(new Vector2(MyGuiManager.GetHudPixelCoordFromNormalizedCoord(Vector2.One * 0.5f).X, 110f), $"blocks around: {srcCount}", Color.FloralWhite, 1f, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP, false);
                };
            }
            return totalGain;
        }


        /// <summary>
        /// Lists the nested strategy types whose names SetOcclusionStrategy accepts.
        /// </summary>
        public List<Type> GetOcclusionStrategies()
        {
            return new List<Type>()
            {
                typeof(NoCheck),
                typeof(GridCubeRayQueryAirtight),
                typeof(PhysicsRayCast),
                typeof(GridCubeRayQuery),
            };
        }

        public void SetOcclusionStrategy(string tName)
        {
            // The nested type is resolved by reflection as the outer FullName plus '+' and the
            // name; an unknown name, or a type that does not implement the interface, leaves the
            // current strategy in place.
            Type type = Type.GetType(GetType().FullName + "+" + tName);
            if (type != null)
            {
                if (Activator.CreateInstance(type) is IOcclusionCheckStrategy strat)
                {
                    m_occlusionCheckStrategy = strat;
                }
            }
        }

        private interface IOcclusionCheckStrategy
        {
            bool IsSourceOccluded(IMyHazardPointSource source, MyCubeGrid grid, List<MyEntity> entities, IMyHazardReceiver receiver);
        }

        /// <summary>
        /// With NoCheck as the default, every nonzero source counts until another strategy is
        /// selected.
        /// </summary>
        private IOcclusionCheckStrategy m_occlusionCheckStrategy = new NoCheck();

        private class NoCheck : IOcclusionCheckStrategy
        {
            public bool IsSourceOccluded(IMyHazardPointSource source, MyCubeGrid grid, List<MyEntity> entities, IMyHazardReceiver receiver)
            {
                return false;
            }
        }

        /// <summary>
        /// Treats any block on the ray between receiver and source as occlusion.
        /// </summary>
        private class GridCubeRayQuery : IOcclusionCheckStrategy
        {
            public bool IsSourceOccluded(IMyHazardPointSource source, MyCubeGrid grid, List<MyEntity> entities, IMyHazardReceiver receiver)
            {
                Vector3D position = source.GetPosition();
                Vector3D position2 = receiver.GetPosition();

                Vector3I sourceCell = grid.WorldToGridInteger(position);
                // RayCastBlocks yields the first occupied cell along the ray; a hit on a cell of
                // the source's own block is not occlusion.
                Vector3I? firstOccuranceOfObstruction = grid.RayCastBlocks(position2, position);
                MySlimBlock sourceBlock = grid.GetCubeBlock(sourceCell);
                bool occlusion = firstOccuranceOfObstruction.HasValue && !(grid.GetCubeBlock(firstOccuranceOfObstruction.Value) == sourceBlock);
                if (!occlusion)
                {
                    // Once the source's grid is clear, a block hit on any other grid in the query
                    // results is enough to occlude.
                    foreach (MyEntity entity in entities)
                    {
                        MyCubeGrid grid2;
                        if ((grid2 = entity as MyCubeGrid) != null && grid2 != grid)
                        {
                            firstOccuranceOfObstruction = grid2.RayCastBlocks(position2, position);
                            if (firstOccuranceOfObstruction.HasValue)
                            {
                                return true;
                            }
                        }
                    }
                }
                return occlusion;
            }
        }

        /// <summary>
        /// Counts a block as occluding only when it is airtight on the face the ray crosses. The
        /// source's grid is checked first, then every other grid found by the query.
        /// </summary>
        private class GridCubeRayQueryAirtight : IOcclusionCheckStrategy
        {
            List<Vector3I> m_cacheRayCastCells;
            public bool IsSourceOccluded(IMyHazardPointSource source, MyCubeGrid grid, List<MyEntity> entities, IMyHazardReceiver receiver)
            {
                Vector3D position = source.GetPosition();
                Vector3D position2 = receiver.GetPosition();

                Vector3I sourceCell = grid.WorldToGridInteger(position);
                MySlimBlock sourceBlock = grid.GetCubeBlock(sourceCell);
                bool occlusion = IsOccludedByGrid(grid, position2, position, sourceBlock);
                if (!occlusion)
                {
                    foreach (MyEntity entity in entities)
                    {
                        MyCubeGrid grid2;
                        if ((grid2 = entity as MyCubeGrid) != null && grid2 != grid && IsOccludedByGrid(grid2, position2, position, sourceBlock))
                        {
                            return true;
                        }
                    }
                }
                return occlusion;
            }

            private bool IsOccludedByGrid(MyCubeGrid grid, Vector3D receiverPos, Vector3D sourcePos, MySlimBlock sourceBlock)
            {
                // m_cacheRayCastCells is reused between calls and refilled by RayCastCells with
                // the cells the segment passes through.
                using (MyUtils.ReuseCollection(ref m_cacheRayCastCells))
                {
                    grid.RayCastCells(receiverPos, sourcePos, m_cacheRayCastCells);
                    MatrixD InvWMat = grid.PositionComp.WorldMatrixNormalizedInv;
                    // The ray is rotated into the grid's local axes so its direction lines up with
                    // the block faces.
                    Vector3D deltaRay = Vector3D.Rotate(sourcePos - receiverPos, InvWMat);
                    // A receiver within one GridSize of the source is never occluded: with
                    // GridSize 2.5, a separation of 2 returns false.
                    if (deltaRay.LengthSquared() <= grid.GridSize * grid.GridSize)
                        return false;

                    // Only the largest local component is kept, reduced to its sign, giving a unit
                    // face direction: a local delta of (0.5, 0.1, -3) becomes (0, 0, -1).
                    Vector3 dominantAxis = Vector3.DominantAxisProjection(deltaRay);
                    dominantAxis = Vector3.Sign(dominantAxis);
                    Base6Directions.IsBaseDirection(ref dominantAxis);
                    // Cells are checked in the order RayCastCells filled them. Reaching the
                    // source's own block first means the ray is clear, while an earlier block that
                    // is airtight toward the dominant axis occludes.
                    foreach (Vector3I cell in m_cacheRayCastCells)
                    {
                        if (grid.CubeExists(cell))
                        {
                            MySlimBlock block = grid.GetCubeBlock(cell);
                            if (block == sourceBlock)
                                return false;
                            if (MyGridGasSystem.IsAirtightBlock(block, cell, dominantAxis))
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Casts one physics ray from the receiver toward the source. The ray counts as clear only
        /// when its first hit lands on the source's own block on the same grid; any other result
        /// counts as occluded.
        /// </summary>
        private class PhysicsRayCast : IOcclusionCheckStrategy
        {
            public bool IsSourceOccluded(IMyHazardPointSource source, MyCubeGrid grid, List<MyEntity> entities, IMyHazardReceiver receiver)
            {
                Vector3D sourcePos = source.GetPosition();
                Vector3D receiverPos = receiver.GetPosition();
                Vector3D sourceToReceiver = Vector3D.Normalize(receiverPos - sourcePos);
                IMyEntity receiverEntity = receiver.GetEntity();
                if (receiverEntity != null)
                {
                    // The start point is moved toward the source by the receiver entity's bounding
                    // radius, so the ray begins at the edge of its world volume rather than at its
                    // center.
                    receiverPos -= sourceToReceiver * receiverEntity.WorldVolume.Radius;
                    MyRenderProxy.DebugDrawSphere(receiverEntity.WorldVolume, Color.DarkSalmon);
                }

                MyPhysics.HitInfo? castInfo = MyPhysics.CastRay(receiverPos, sourcePos);
                if (castInfo != null)
                {
                    if (castInfo.Value.HkHitInfo.GetHitEntity() is MyCubeGrid hitGrid && grid == hitGrid)
                    {
                        // The hit point is nudged 0.2 toward the source, into the struck surface,
                        // so the cell lookup finds the block that was hit rather than the empty
                        // cell in front of it.
                        MySlimBlock block = grid.GetCubeBlock(grid.WorldToGridInteger(castInfo.Value.Position - sourceToReceiver * 0.2));
                        // The ray is clear only when the struck block's FatBlock is the entity
                        // that the source component is attached to.
                        if (block?.FatBlock == (source as MyEntityComponentBase)?.Entity)
                            return false;
                    }
                }

                return true;
            }
        }

        public MyRadiationHazardBlock()
        {

        }
    }

}
