/*
 * Runs one enemy search for a searching entity off the main thread and hands back a single entity
 * to aim at. DoParallel reduces the candidates to valid characters and at most one suitable block
 * per grid. It then checks each for line of sight, either at once with simple visibility tests or
 * through an asynchronous physical raycast. Every result passes through OnRaycastFinished, which
 * records visible targets under a lock and counts down the checks still open; the last one
 * triggers FinishWork. FinishWork ranks the visible top-level entities by the configured priority,
 * picks a sub-target from the winner and posts the callback to the main game thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParallelTasks;
using Sandbox;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.AI;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.EntityComponents.Systems;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Weapons;
using Sandbox.Game.Weapons.Guns;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Weapons;


using VRage;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_SearchEnemyComponentDefinition))]
    public class MySearchEnemyComponentDefinition : MyComponentDefinitionBase
    {
        public float SearchRadius;

        /// <inheritdoc />
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // The cast throws if the builder is of another object builder type.
            var componentDefinition = (MyObjectBuilder_SearchEnemyComponentDefinition)builder;
            SearchRadius = componentDefinition.SearchRadius;
        }
    }

    public class MySearchEnemyWorkData : WorkData
    {
        /// <summary>
        /// Visible targets grouped by topmost grid; each entry holds a sub-target, its squared
        /// distance from the search sphere center and its selector priority. Written only in
        /// OnRaycastFinished, under m_lockObject.
        /// </summary>
        public Dictionary<MyEntity, List<MyEntityWithDistSq>> m_visibleTargets { get; private set; } = new Dictionary<MyEntity, List<MyEntityWithDistSq>>();

        /// <summary>
        /// Static, so every search object shares this one helper instance.
        /// </summary>
        static MyVisibilityHelper m_visibilityHelper = new MyVisibilityHelper();

        MyEntity[] m_possibleTargets;
        BoundingSphereD m_sphere;
        private long m_ownerId;
        private long m_topPriorityEntityId;
        private long m_suggestedEntityId;
        private MyGridTargetingRelationFiltering m_relationFiltering;
        private MyStringHash m_subsystem;
        private OffensiveCombatTargetPriority m_targetPriority;
        private Vector3D m_from;
        private MyEntity m_fromEntity;
        private bool m_canTargetCharacters;
        /// <summary>
        /// A one-entry owner list, passed to the targeting strategy when it classifies a grid's
        /// relation.
        /// </summary>
        private List <long> owners;
        /// <summary>
        /// Guards m_visibleTargets and m_raycastsLeft, because physical raycast results may arrive
        /// on other threads.
        /// </summary>
        readonly object m_lockObject = new object();
        MyGridTargetingStrategy m_targetingStrategy = new MyGridTargetingStrategy();
        private Action<MySearchEnemyWorkData> m_callback;
        /// <summary>
        /// Visibility checks still pending; FinishWork runs when this reaches zero.
        /// </summary>
        private int m_raycastsLeft;

        /// <summary>
        /// Stays null when no target was visible, so callbacks must handle null.
        /// </summary>
        public MyEntity ResultEntity { get; private set; } = null;

        public MySearchEnemyWorkData(long ownerId, long topPriorityEntityId, long suggestedEntityId, BoundingSphereD sphere, MyEntity[] possibleTargets, MyGridTargetingRelationFiltering relationFiltering, MyStringHash subsystem, OffensiveCombatTargetPriority priority, Vector3D from, MyEntity fromEntity, bool canTargetCharacters, Action<MySearchEnemyWorkData> callback)
        {
            m_ownerId = ownerId;
            m_topPriorityEntityId = topPriorityEntityId;
            m_suggestedEntityId = suggestedEntityId;
            m_sphere = sphere;
            m_possibleTargets = possibleTargets;
            m_relationFiltering = relationFiltering;
            m_subsystem = subsystem;
            m_targetPriority = priority;
            m_from = from;
            m_fromEntity = fromEntity;
            m_canTargetCharacters = canTargetCharacters;
            m_callback = callback;
            owners = new List<long> { m_ownerId };
        }

        public void DoParallel()
        {
            var targets = FindPossibleTargets();
            // With nothing to check, the search finishes at once so the callback still fires, with
            // a null ResultEntity.
            if (targets.Count == 0)
            {
                FinishWork();
                return;
            }

            // Ids of the searcher's own grid and the grids physically connected to it, so rays are
            // not blocked by the searcher itself.
            var ignoredEnts = GetEntitiesIgnoredForRaycast(m_fromEntity);

            // Set before any check starts, so a check that finishes synchronously cannot drive the
            // counter to zero early. Each inner list from FindPossibleTargets holds exactly one
            // entity, so this count equals the number of OnRaycastFinished calls.
            m_raycastsLeft = targets.Count;

            List<MyEntity> bufferQuery = new List<MyEntity>();
            // Topmost entities in the search sphere are collected once and reused as obstacle
            // candidates by every simple visibility test.
            MyGamePruningStructure.GetAllTopMostEntitiesInSphere(ref m_sphere, bufferQuery);

            //Do raycast
            foreach (var subTargets in targets)
            {
                var topTarget = subTargets[0].GetTopMostParent(typeof(MyCubeGrid));
                var targetIgnoredEnts = GetEntitiesIgnoredForRaycast(topTarget);
                // A clear line to the top entity's origin counts as visible for all of its
                // sub-targets.
                var visible = m_visibilityHelper.IsSimplyVisible(m_from, topTarget.PositionComp.WorldMatrixRef.Translation, bufferQuery, ignoredEnts, targetIgnoredEnts);


                foreach (var target in subTargets)
                {
                    Vector3D aimPosition;
                    if (topTarget is MyCharacter character)
                    {
                        aimPosition = MyLargeTurretTargetingSystem.GetCharacterAimPosition(character);
                    }
                    else
                    {
                        aimPosition = target.PositionComp.WorldMatrixRef.Translation;
                    }

                    // Once visible, the flag stays true for the remaining entries; otherwise this
                    // tries a simple test to the exact aim point.
                    visible = visible || m_visibilityHelper.IsSimplyVisible(m_from, aimPosition, bufferQuery, ignoredEnts, targetIgnoredEnts);
                    // When simple tests fail, the physical raycast reports later through
                    // OnRaycastFinished, so each target reports exactly once either way.
                    if (visible)
                        OnRaycastFinished(target, true);
                    else
                        m_visibilityHelper.IsPhysicallyVisible(m_from, aimPosition, m_fromEntity, target, MyLargeTurretTargetingSystem.MyTargetingOption.HitOrSim, 15, ignoredEnts, OnRaycastFinished);
                }
            }
        }


        private void FinishWork()
        {
            // With no visible targets ResultEntity stays null.
            if (m_visibleTargets.Count > 0)
            {
                var targetList = new List<MyEntityWithDistSq>();
                foreach (var item in m_visibleTargets.Keys)
                {
                    // The Distance field carries the ranking score from GetTopEntityPriority here,
                    // not a distance.
                    targetList.Add(new MyEntityWithDistSq()
                    {
                        Distance = GetTopEntityPriority(item),
                        Entity = item,
                        Priority = 0
                    });
                }

                // Ascending order, so the lowest score wins; with Largest, volumes 100 and 50
                // score -100 and -50, and the larger entity comes first.
                targetList.SortNoAlloc(Compare);

                var target = targetList[0].Entity;

                //choose target out of possible targets on grid
                ResultEntity = SelectorLogic.PickOneOfTargets(m_visibleTargets[target]);
            }
            // The callback is posted to the main game thread instead of running on whichever
            // worker or raycast thread finished the last check.
            MySandboxGame.Static.Invoke(() => m_callback.Invoke(this), "MySearchEnemyWorkData:Callback");
        }

        /// <summary>
        /// Orders by the Distance field, ascending; equal scores return 0, leaving their relative
        /// order to the sort.
        /// </summary>
        static int Compare(MyEntityWithDistSq a, MyEntityWithDistSq b)
        {
            //lower is better
            if (a.Distance > b.Distance)
            {
                return 1;
            }
            if (a.Distance < b.Distance)
            {
                return -1;
            }
            return 0;
        }


        private void OnRaycastFinished(MyEntity entity, bool success)
        {
            lock (m_lockObject)
            {
                if (success)
                {
                    // Results are grouped by topmost grid so FinishWork can rank whole grids
                    // before choosing a block.
                    var grid = entity.GetTopMostParent(typeof(MyCubeGrid));

                    // GetValueOrNew creates the list the first time a grid is seen; distance is
                    // measured from the search sphere center, not from m_from.
                    m_visibleTargets
                        .GetValueOrNew(grid)
                        .Add(new MyEntityWithDistSq()
                        {
                            Distance = (m_sphere.Center - entity.WorldMatrix.Translation).LengthSquared(),
                            Entity = entity,
                            Priority = SelectorLogic.GetPriority(entity)
                        });
                }

                // Failed checks count too, so the search ends even when nothing is visible.
                // FinishWork runs inside the lock, so no other result can change the data while it
                // ranks.
                m_raycastsLeft--;
                if (m_raycastsLeft == 0)
                {
                    FinishWork();
                }
            }
        }


        /// <summary>
        /// For a block or grid, returns the ids of its whole physically connected grid group; for
        /// any other entity, only its own id.
        /// </summary>
        private HashSet<long> GetEntitiesIgnoredForRaycast(MyEntity entity)
        {
            var hash = new HashSet<long>();
            MyCubeGrid topGrid = null;
            if(entity is MyCubeBlock block)
            {
                topGrid = block.CubeGrid;
                
            }
            else if (entity is MyCubeGrid grid)
            {
                topGrid = grid;
            }

            if(topGrid != null)
            {
                topGrid.GetConnectedGrids(GridLinkTypeEnum.Physical, delegate (MyCubeGrid g)
                {
                    hash.Add(g.EntityId);
                });
            }
            else
            {
                hash.Add(entity.EntityId);
            }
            return hash;
        }





        /// <summary>
        /// Finds sub entities inside entity that should be checked visibility of
        /// </summary>
        List<List<MyEntity>> FindPossibleTargets()
        {
            // One buffer is reused across all grids; FindValidBlock clears it before returning.
            List<MyEntity> blocksBuffer = new List<MyEntity>();
            List<List<MyEntity>> targets = new List<List<MyEntity>>();
            foreach (var target in m_possibleTargets)
            {

                if (target.IsPreview)
                    continue; //don't shoot at preview grids



                // A character is kept only when character targeting is enabled and IsValidTarget
                // passes; each becomes its own one-entry list. Entities that are neither
                // characters nor grids are dropped.
                if (target is MyCharacter character)
                {
                    if (m_canTargetCharacters)
                    {
                        if (IsValidTarget(character))
                        {
                            var subtargets = new List<MyEntity>();
                            subtargets.Add(target);
                            targets.Add(subtargets);
                        } 
                            
                    }
                }
                else if (target is MyCubeGrid grid)
                {
                    var subTargets = new List<MyEntity>(); //holds at most one entry
                    var validBlock = FindValidBlock(grid, blocksBuffer);
                    if (validBlock != null)
                        subTargets.Add(validBlock);

                    if (subTargets.Count > 0)
                        targets.Add(subTargets);
                }
                                
            }
            return targets;
        }

        /// <summary>
        /// Returns the first block inside the search sphere that passes ProcessBlock, in the order
        /// GetBlocks yields them, or null.
        /// </summary>
        MyEntity FindValidBlock(MyCubeGrid grid, List<MyEntity> blocksBuffer)
        {
            var relations = m_targetingStrategy.ProcessGrid(grid, owners);
            // A grid-level rejection made before any blocks are enumerated.
            if ((relations & m_relationFiltering) == 0)
                return null; //all blocks on this grid, would have the wrong relation
                                    
            m_targetingStrategy.GetBlocks(grid, ref m_sphere, blocksBuffer, false);
            foreach (var possibleTarget in blocksBuffer)
            {
                if (possibleTarget is MyCubeBlock block && ProcessBlock(block))
                {
                    // The buffer is cleared on every exit so the next grid starts empty.
                    blocksBuffer.Clear();
                    return possibleTarget;
                }
            }
            blocksBuffer.Clear();
            return null;
        }






        private static readonly MySearchEnemyTargetSelectorLogic SelectorLogic = new MySearchEnemyTargetSelectorLogic();

        class MySearchEnemyTargetSelectorLogic : MyTargetSelectorLogic
        {

        }

        /// <summary>
        /// Rejects untargetable, dead, AI-ignored and burrowed characters, then accepts only
        /// neutral or enemy relations that the filter allows.
        /// </summary>
        bool IsValidTarget(MyCharacter character)
        {
            if (character.HasPlayerFlag(AdminSettingsEnum.Untargetable))
                return false;

            if (character.IsDead)
                return false;

            if (character.BotLogic?.BotDefinition is MyAgentDefinition agentDefinition)
            {
                if (agentDefinition.IgnoredByAITargeting)
                    return false;
            }

            // Burrowed state is read from bot memory; a missing or false value leaves the
            // character targetable.
            if (character.TryGetBotMemory<MyBBMemoryBool>(MySearchEnemyComponent.SPIDER_BURROWED, out var burrowed))
            {
                if(burrowed != null)
                {
                    if (burrowed.BoolValue)
                        return false;
                }
            }




            // Relation between the searcher's owner and the character's identity.
            var playerRelation = MyIDModule.GetRelationPlayerBlock(m_ownerId, character.GetPlayerIdentityId(), MyOwnershipShareModeEnum.None, MyRelationsBetweenPlayerAndBlock.Enemies, MyRelationsBetweenFactions.Enemies);
            switch (playerRelation)
            {
                case MyRelationsBetweenPlayerAndBlock.Neutral:
                    if (m_relationFiltering.HasFlag(MyGridTargetingRelationFiltering.Neutral))
                        return true;
                    break;
                case MyRelationsBetweenPlayerAndBlock.Enemies:
                    if (m_relationFiltering.HasFlag(MyGridTargetingRelationFiltering.Enemy))
                        return true;
                    break;
            }

            return false; //anything else is not interesting to target
        }





        /// <summary>
        /// A block is measured by its whole grid, so every block of one grid gets the same size;
        /// grids and characters use their local bounding box volume, and anything else counts as 1.
        /// </summary>
        float GetSize(MyEntity entity)
        {
            if (entity is MyCubeBlock block)
            {
                entity = block.CubeGrid;
            }

            if (entity is MyCubeGrid grid)
            {
                return grid.PositionComp.LocalAABB.Volume();
            }
            else if (entity is MyCharacter character)
            {
                return character.PositionComp.LocalAABB.Volume();
            }
            return 1;
        }

        /// <summary>
        /// Returns a score where lower is preferred. The top-priority id yields double.MinValue and
        /// so sorts ahead of everything else. The 0.1 nudge favours the suggested grid in
        /// near-ties: under Smallest, two 50-volume grids score 49.9 for the suggested one and 50
        /// for the other.
        /// </summary>
        double GetTopEntityPriority(MyEntity entity)
        {
            if (entity.EntityId == m_topPriorityEntityId)
            {
                return double.MinValue;
            }

            var topGrid = entity.GetTopMostParent(typeof(MyCubeGrid));
            var suggestNudge = topGrid.EntityId == m_suggestedEntityId ? 0.1 : 0;

            switch (m_targetPriority)
            {
                case OffensiveCombatTargetPriority.Closest:
                    // Closest ignores the suggestion nudge.
                    return (m_sphere.Center - entity.WorldMatrix.Translation).LengthSquared();
                case OffensiveCombatTargetPriority.Smallest:
                    return GetSize(entity) - suggestNudge;
                case OffensiveCombatTargetPriority.Largest:
                    return -GetSize(entity) - suggestNudge;
                default:
                    // Unrecognised priorities score every entity 0, leaving the order to the sort.
                    return 0;
            }
        }


        /// <summary>
        /// A block qualifies when it is functional, its owner's relation is enemy or neutral and
        /// allowed by the filter, and it matches the subsystem group when one is set.
        /// </summary>
        bool ProcessBlock(MyCubeBlock block)
        {

            if (!block.IsFunctional)
                return false;

            // Relation between the block's owner and the searcher's owner.
            var relation = MyIDModule.GetRelationPlayerPlayer(block.OwnerId, m_ownerId, MyRelationsBetweenFactions.Enemies, MyRelationsBetweenPlayers.Enemies, true, false);
            switch (relation)
            {
                case MyRelationsBetweenPlayers.Self:
                case MyRelationsBetweenPlayers.Allies:
                    return false; //don't want your own weapons to have zero dps your faction shares blocks with, it's pretty discouraging and yeah - stupid
                case MyRelationsBetweenPlayers.Enemies:
                    if (!m_relationFiltering.HasFlag(MyGridTargetingRelationFiltering.Enemy))
                        return false;
                    break;
                case MyRelationsBetweenPlayers.Neutral:
                    if (!m_relationFiltering.HasFlag(MyGridTargetingRelationFiltering.Neutral))
                        return false;
                    break;
                default:
                    // Any other relation is rejected.
                    return false;
            }


            // With no subsystem set, any block that passed the relation checks qualifies.
            if (m_subsystem == MyStringHash.NullOrEmpty)
                return true;

            return block.BlockDefinition.MatchingTurretTargetingGroup(m_subsystem);
        }

    }
}
