/*
 * Finds a target for a block within the definition's search radius, then tracks it until it is
 * lost. DoSearch collects nearby top-most grids and characters on the calling thread and hands the
 * filtering to a parallel task through MySearchEnemyWorkData. The task's completion callback
 * stores the result through SetFoundEnemy. SetFoundEnemy subscribes to the target's close,
 * functional, death and bot-memory events, so the target is dropped when any of these fire. It
 * raises TargetChanged, and OnTargetChanged turns that into a lock request and a range watch. The
 * relation filter and subsystem choice are synced, saved, restored, and exposed through terminal
 * controls, toolbar actions and the mod interface.
 */
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.AI;
using Sandbox.Game.AI.BehaviorTree;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using System;
using System.Collections.Generic;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using VRageMath.Spatial;
using ParallelTasks;
using IMyEntity = VRage.ModAPI.IMyEntity;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Saved state takes effect in two stages. Deserialize stores the builder, OnAddedToContainer
    /// applies the settings, and the first UpdateOnceBeforeFrame resolves the saved target id and
    /// wires the block's events.
    /// </summary>
    [MyComponentType(typeof(MySearchEnemyComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SearchEnemyComponent), true)]
    public class MySearchEnemyComponent : MyEntityComponentBase, IMyTerminalControlsProviderComponent, IMySearchEnemyComponent, Sandbox.ModAPI.Ingame.IMySearchEnemyComponent
    {
        //Variables
        public event Action<MyEntity> SearchComplete;
        /// <summary>
        /// Arguments are the previous target, the new target, and whether the change came from a
        /// completed search.
        /// </summary>
        public event Action<MyEntity, MyEntity, bool> TargetChanged;
        /// <summary>
        /// Raised after a reported change that leaves no target, so the owner can request a new
        /// search.
        /// </summary>
        public event Action ForceSearchRequired;

        /// <summary>
        /// Guards m_isInSearch so only one search per component runs at a time. The flag is set in
        /// DoSearch and cleared in FilterEnemiesComplete.
        /// </summary>
        private readonly object m_searchLockObject = new object();
        private bool m_isInSearch = false;
        /// <summary>
        /// Backing value for CanLockTargets. When false, SetLocked always sends a null lock
        /// request.
        /// </summary>
        private bool m_canLockTargets = true;


        /// <summary>
        /// Relation filter stored as a byte of MyGridTargetingRelationFiltering. The Validate
        /// handler added in OnAddedToContainer accepts only Enemy and EnemyAndNeutral.
        /// </summary>
        private readonly Sync<byte, SyncDirection.BothWays> m_targetingLockOptions;
        /// <summary>
        /// Subtype hash of the chosen targeting group. NullOrEmpty is the default entry, which is
        /// index 0 in the terminal combo.
        /// </summary>
        private readonly Sync<MyStringHash, SyncDirection.BothWays> m_subsystemsToDestroy;
        /// <summary>
        /// Written only on the server. Clients rebuild FoundEnemy from this id; 0 means no target.
        /// </summary>
        private readonly Sync<long, SyncDirection.FromServer> m_foundEnemyEntityId;
        /// <summary>
        /// Target id loaded from the builder. It is resolved to an entity only in
        /// UpdateOnceBeforeFrame.
        /// </summary>
        private long m_restoreEntityId = 0;
        private bool m_initComplete = false;
        /// <summary>
        /// Kept by Deserialize until OnAddedToContainer copies its values into the synced fields.
        /// </summary>
        private MyObjectBuilder_SearchEnemyComponent m_deserializeBuilder;
        private MySearchEnemyComponentDefinition m_componentDefinition;
        /// <summary>
        /// Whether the last reported change came from a search. A change in this flag alone also
        /// raises TargetChanged.
        /// </summary>
        private bool m_wasFromSearch;

        /// <summary>
        /// Looked up once in UpdateOnceBeforeFrame. While it is null, SetLocked has nowhere to send
        /// requests.
        /// </summary>
        public MyTargetLockingBlockComponent TargetLockingComp;

        /// <summary>
        /// One static list shared by every instance. DoSearch copies its contents to an array
        /// before handing them to the parallel task.
        /// </summary>
        private static List<MyEntity> m_possibleTargets_buffer = new List<MyEntity>();
        /// <summary>
        /// Bot-memory key. When this key turns true on a targeted bot character, the target is
        /// dropped.
        /// </summary>
        internal static readonly MyStringId SPIDER_BURROWED = MyStringId.GetOrCompute("burrowed");

        public int TerminalControlCreationPriority => 5;

        /// <summary>
        /// Top-level id of the last reported target: the grid id for a block, the entity id
        /// otherwise, and 0 for none. It is compared in SetFoundEnemy to decide whether to raise
        /// TargetChanged.
        /// </summary>
        public long PrevTopEntityId { get; private set; }
        private MyEntity m_foundEnemy;
        public MyEntity FoundEnemy
        {
            get
            {
                // The server owns the reference, so it returns it directly.
                if (Sync.IsServer)
                {
                    return m_foundEnemy;
                }
                else
                {
                    // On clients the synced id is the source of truth. A stale cached reference is
                    // cleared or re-resolved on each read.
                    if (m_foundEnemyEntityId.Value == 0)
                    {
                        m_foundEnemy = null;
                    }
                    else if (m_foundEnemy == null || m_foundEnemy.EntityId != m_foundEnemyEntityId.Value)
                    {
                        // The cache is refreshed when it is empty or points at another entity. If
                        // the lookup fails, the out parameter leaves m_foundEnemy unset for this
                        // read.
                        MyEntities.TryGetEntityById(m_foundEnemyEntityId.Value, out m_foundEnemy);
                    }
                    return m_foundEnemy;
                }
            }
            set
            {
                // Only a different reference is stored. Only the server pushes the id to
                // m_foundEnemyEntityId; on clients this sets a local cache that the getter may
                // replace on the next read.
                if(m_foundEnemy != value)
                {
                    m_foundEnemy = value;
                    if (Sync.IsServer)
                    {
                        if (value == null)
                        {
                            m_foundEnemyEntityId.Value = 0;
                        }
                        else
                        {
                            m_foundEnemyEntityId.Value = value.EntityId;
                        }
                    }
                }
            }
        }

        public bool CanLockTargets
        {
            get { return m_canLockTargets; }
            set
            {
                // Toggling re-applies the lock right away: the current target when enabled,
                // nothing when disabled.
                if (m_canLockTargets != value)
                {
                    m_canLockTargets = value;
                    if (value)
                        SetLocked(FoundEnemy);
                    else
                        SetLocked(null);
                }
            }
        }

        public override string ComponentTypeDebugString { get { return "MySearchEnemyComponent"; } }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MySearchEnemyComponentDefinition;
            // The component handles its own TargetChanged, so every reported change reaches the
            // locking component.
            this.TargetChanged += OnTargetChanged;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            // A saved builder restores the filter, subsystem and target id. Otherwise the filter
            // defaults to Enemy.
            if (m_deserializeBuilder != null)
            {
                m_targetingLockOptions.Value = m_deserializeBuilder.TargetingLockOptions;
                m_subsystemsToDestroy.Value = m_deserializeBuilder.SubsystemsToDestroy;
                m_restoreEntityId = m_deserializeBuilder.TargetEntityId;
            }
            else
            {
                m_targetingLockOptions.Value = (byte)MyGridTargetingRelationFiltering.Enemy;
            }

            // Other byte values are rejected. For example, a value that is neither Enemy nor
            // EnemyAndNeutral returns false here.
            m_targetingLockOptions.Validate += (value) =>
            {
                if (value == (byte)MyGridTargetingRelationFiltering.Enemy)
                {
                    return true;
                }

                if (value == (byte)MyGridTargetingRelationFiltering.EnemyAndNeutral)
                {
                    return true;
                }

                return false;
            };
        }

        /// <summary>
        /// Runs its body once. It caches the locking component and subscribes to the block's
        /// working state. It restores the saved target as a non-search change, then watches the
        /// block's own movement so range is rechecked when the block moves.
        /// </summary>
        public void UpdateOnceBeforeFrame()
        {
            if (!m_initComplete)
            {
                TargetLockingComp = Entity.Components.Get<MyTargetLockingBlockComponent>();
                m_initComplete = true;
                ((MyCubeBlock)Entity).IsWorkingChanged += OnIsWorkingChanged;
                SetFoundEnemy(MyEntities.GetEntityById(m_restoreEntityId), false);
                Entity.PositionComp.OnPositionChanged += LockedEntityDistanceChanged;
            }
        }

        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            ((MyCubeBlock)Entity).IsWorkingChanged -= OnIsWorkingChanged;
            Entity.PositionComp.OnPositionChanged -= LockedEntityDistanceChanged;

            // Nulling the events detaches every subscriber, including this component's own
            // OnTargetChanged and mod handlers, before removal.
            TargetChanged = null;
            SearchComplete = null;
            ForceSearchRequired = null;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        /// <summary>
        /// The current target id is written as TargetEntityId, or 0 when there is no target.
        /// </summary>
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            // Assumes the base produces a MyObjectBuilder_SearchEnemyComponent; the fields below
            // are set on that cast result.
            var cpyBuilder = base.Serialize(copy) as MyObjectBuilder_SearchEnemyComponent;
            cpyBuilder.TargetingLockOptions = m_targetingLockOptions.Value;
            cpyBuilder.SubsystemsToDestroy = m_subsystemsToDestroy.Value;
            cpyBuilder.TargetEntityId = FoundEnemyId ?? 0;
            return cpyBuilder;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            // Only stored here. The values are applied in OnAddedToContainer and the target in
            // UpdateOnceBeforeFrame.
            m_deserializeBuilder = builder as MyObjectBuilder_SearchEnemyComponent;
        }

        /// <summary>
        /// Locks the new target only while the block is working. It moves the range-check
        /// subscription from the old target to the new one.
        /// </summary>
        private void OnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
        {
            var block = Entity as MyCubeBlock;
            SetLocked(block.IsWorking ? neww : null);

            if (old != null)
            {
                var old_grid = old as MyCubeBlock;
                // Block targets are watched through their grid's position component, and other
                // entities through their own.
                MyEntity entity = old_grid == null ? old : old_grid.CubeGrid;
                entity.PositionComp.OnPositionChanged -= LockedEntityDistanceChanged;
            }

            if (neww != null)
            {
                var new_grid = neww as MyCubeBlock;
                MyEntity entity = new_grid == null ? neww : new_grid.CubeGrid;
                entity.PositionComp.OnPositionChanged += LockedEntityDistanceChanged;
            }
        }

        /// <summary>
        /// Losing working state releases the lock. Regaining it re-locks the current target.
        /// </summary>
        private void OnIsWorkingChanged(MyCubeBlock obj)
        {
            if (!obj.IsWorking)
            {
                SetLocked(null);
            }
            else
            {
                SetLocked(FoundEnemy);
            }
        }

        /// <summary>
        /// Converts a target into what the locking component expects. A block becomes its grid, and
        /// a character stays itself. Any other type, including a grid passed directly or null,
        /// sends null.
        /// </summary>
        private void SetLocked(MyEntity lockAt)
        {
            MyEntity lockEnt = null;

            if(lockAt is MyCubeBlock)
            {
                lockEnt = (lockAt as MyCubeBlock).CubeGrid;
            }
            else if (lockAt is MyCharacter)
            {
                lockEnt = lockAt;
            }

            // CanLockTargets overrides the mapping, so a disabled lock always sends null.
            if (!CanLockTargets)
                lockEnt = null;

            if (TargetLockingComp != null)
                TargetLockingComp.OnTargetRequest(lockEnt);
        }

        /// <summary>
        /// Fires when this block or the target's watched entity moves, and drops the target once it
        /// is out of range. Squared lengths are compared. With a radius of 100 the limit is 10000;
        /// a target 120 m away gives 14400 and is dropped.
        /// </summary>
        private void LockedEntityDistanceChanged(MyPositionComponentBase obj)
        {
            if(FoundEnemy != null && Entity != null)
            {
                if ((FoundEnemy.WorldMatrix.Translation - Entity.WorldMatrix.Translation).LengthSquared() > m_componentDefinition.SearchRadius * m_componentDefinition.SearchRadius)
                {
                    SetFoundEnemy(null);
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous search and returns at once. The result arrives through
        /// FilterEnemiesComplete and SearchComplete. A call made while a search is still running is
        /// ignored.
        /// </summary>
        public void DoSearch(long ownerId, long ignoredTopEntity, long topPriorityEntity, long suggestedEntityId, OffensiveCombatTargetPriority targetPriority, bool canTargetCharacters)
        {
            // The lock covers only the test-and-set of the flag, so two callers cannot both start
            // a search.
            lock (m_searchLockObject)
            {
                if (m_isInSearch)
                    return;

                m_isInSearch = true;
            }

            MatrixD translation = Entity.PositionComp.WorldMatrixRef;
            BoundingSphereD sphere = new BoundingSphereD(translation.Translation, m_componentDefinition.SearchRadius);
            MyEntity[] entities = null;

            using (MyUtils.ReuseCollection(ref m_possibleTargets_buffer))
            {
                MyGamePruningStructure.GetAllTopMostEntitiesInSphere(ref sphere, m_possibleTargets_buffer, MyEntityQueryType.Both);

                // Iterates backwards so RemoveAt does not shift entries that have not been checked
                // yet.
                for (int i = m_possibleTargets_buffer.Count - 1; i >= 0; i--)
                {
                    MyEntity entity = m_possibleTargets_buffer[i];
                    // Keeps only grids and characters and drops the caller's ignored top entity.
                    // All finer filtering happens in the work data.
                    if (!(entity is MyCubeGrid || entity is MyCharacter) || entity.EntityId == ignoredTopEntity)
                    {
                        m_possibleTargets_buffer.RemoveAt(i);
                    }
                }

                // The array detaches the candidates from the shared static buffer before work
                // moves to another thread.
                entities = m_possibleTargets_buffer.ToArray();
            }
            
            

            // Captures the filter, subsystem, position and entity now, so the parallel work uses a
            // snapshot of the settings. FilterEnemiesComplete is passed in as the callback that
            // delivers the result.
            MySearchEnemyWorkData workData = new MySearchEnemyWorkData(
                ownerId,
                topPriorityEntity,
                suggestedEntityId,
                sphere,
                entities, 
                (MyGridTargetingRelationFiltering) m_targetingLockOptions.Value,
                m_subsystemsToDestroy.Value,
                targetPriority,
                Entity.WorldMatrix.Translation,
                Entity,
                canTargetCharacters,
                FilterEnemiesComplete
            );
            // The completion delegate is empty because the work data calls FilterEnemiesComplete
            // itself.
            Parallel.Start(FilterEnemiesParallel, (WorkData x) =>
            {
                // No complete, has it's own callback
            }, workData);
        }

        /// <summary>
        /// Public entry point, which always reports the change as not coming from a search.
        /// </summary>
        public void SetFoundEnemy(MyEntity value)
        {
            SetFoundEnemy(value, false);
        }

        /// <summary>
        /// Swaps event subscriptions from the old target to the new one before assigning. The old
        /// target is read through FoundEnemy while it is still current.
        /// </summary>
        private void SetFoundEnemy(MyEntity value, bool fromSearch)
        {
            UnsubscribeEntity(FoundEnemy);
            SubscribeEntity(value);

            var prev = FoundEnemy;
            FoundEnemy = value;

            // Reduces the target to a top-level id. A block counts as its grid (or as itself if it
            // has none), and other entities count as themselves.
            long topEntityId = 0;
            if(FoundEnemy != null)
            {
                var b = FoundEnemy as MyCubeBlock;
                if(b != null)
                {
                    var t = b.GetTopMostParent(typeof(MyCubeGrid)) as MyEntity ?? b;
                    topEntityId = t.EntityId;
                }
                else
                {
                    topEntityId = FoundEnemy.EntityId;
                }
            }

            // Switching between two blocks on one grid keeps topEntityId the same. FoundEnemy is
            // updated, but TargetChanged is not raised unless the search flag changed.
            if (PrevTopEntityId != topEntityId || m_wasFromSearch != fromSearch)
            {
                m_wasFromSearch = fromSearch;
                PrevTopEntityId = topEntityId;
                TargetChanged.InvokeIfNotNull(prev, value, fromSearch);

                // A reported change that leaves no target asks the owner for a new search.
                if(topEntityId == 0)
                {
                    ForceSearchRequired.InvokeIfNotNull();
                }
            }
        }

        /// <summary>
        /// Detaches the memory handler from the old bot when a targeted character's bot logic
        /// changes.
        /// </summary>
        private void OnBotLogicChanged(IMyBot old, IMyBot neww)
        {
            MyPerTreeBotMemory oldMem = old?.BotMemory?.CurrentTreeBotMemory;
            if (oldMem != null)
            {
                oldMem.OnMemoryValueChanged -= OnBotMemoryMemoryValueChanged;
            }
        }

        /// <summary>
        /// A targeted bot whose burrowed memory value turns true is dropped as a target.
        /// </summary>
        private void OnBotMemoryMemoryValueChanged(MyStringId arg1, MyBBMemoryValue arg2)
        {
            if (arg1 == SPIDER_BURROWED)
            {
                var X = arg2 as MyBBMemoryBool;
                if (X != null && X.BoolValue)
                {
                    SetFoundEnemy(null);
                }
            }
        }

        /// <summary>
        /// Every target is watched for closing. Blocks are also watched for functional changes.
        /// Characters are also watched for death and, when they have bot memory, for memory and
        /// bot-logic changes.
        /// </summary>
        private void SubscribeEntity(MyEntity entity)
        {
            if (entity == null)
                return;

            entity.OnMarkForClose += TargetLost;

            var block = entity as MyCubeBlock;
            if (block != null)
            {
                block.SlimBlock.SubscribeForIsFunctionalChanged(TargetBlockIsFunctionalChanged);
                return;
            }

            var character = entity as MyCharacter;
            if (character != null)
            {
                character.CharacterDied += CharacterOnCharacterDied;
                if (character.BotLogic != null)
                {
                    var memory = character.BotLogic?.BotMemory?.CurrentTreeBotMemory;
                    if (memory != null)
                    {
                        memory.OnMemoryValueChanged += OnBotMemoryMemoryValueChanged;
                        character.OnBotLogicChanged += OnBotLogicChanged;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Mirrors SubscribeEntity so handlers are detached before the target reference is
        /// replaced.
        /// </summary>
        private void UnsubscribeEntity(MyEntity entity)
        {
            if (entity == null)
            {
                return;
            }

            entity.OnMarkForClose -= TargetLost;

            MyCubeBlock block = entity as MyCubeBlock;
            if (block != null)
            {
                block.SlimBlock.UnsubscribeFromIsFunctionalChanged(TargetBlockIsFunctionalChanged);
                return;
            }

            var character = entity as MyCharacter;
            if (character != null)
            {
                character.CharacterDied -= CharacterOnCharacterDied;
                var memory = character.BotLogic?.BotMemory?.CurrentTreeBotMemory;
                if (memory != null)
                {
                    memory.OnMemoryValueChanged -= OnBotMemoryMemoryValueChanged;
                    character.OnBotLogicChanged -= OnBotLogicChanged;
                }
                return;
            }
        }

        private void TargetBlockIsFunctionalChanged(MySlimBlock obj)
        {
            // Only reacts if the block that lost function is the current target.
            if (!obj.IsFunctional && obj.FatBlock == FoundEnemy)
            {
                SetFoundEnemy(null);
            }
        }

        public float GetSearchRadius()
        {
            return m_componentDefinition.SearchRadius;
        }

        private void CharacterOnCharacterDied(MyCharacter obj)
        {
            // Death events from other characters are ignored.
            if (obj == FoundEnemy)
                SetFoundEnemy(null);
        }

        /// <summary>
        /// Called when the target is marked for close. The target is cleared regardless of which
        /// entity raised the event.
        /// </summary>
        private void TargetLost(MyEntity obj)
        {
            SetFoundEnemy(null);
        }

        private void FilterEnemiesParallel(WorkData obj)
        {
            (obj as MySearchEnemyWorkData).DoParallel();
        }

        private void FilterEnemiesComplete(WorkData workData)
        {
            // The flag is cleared before handlers run, so a TargetChanged, ForceSearchRequired or
            // SearchComplete handler may start a new search.
            lock(m_searchLockObject)
            {
                m_isInSearch = false;
            }
            // The work data's result is stored as a search-origin change; null means nothing was
            // found.
            MyEntity result = (workData as MySearchEnemyWorkData).ResultEntity;
            SetFoundEnemy(result, true);

            // Reports FoundEnemy after assignment, which on the server is the search result.
            SearchComplete.InvokeIfNotNull(FoundEnemy);
        }

        /// <summary>
        /// Registers a relation combo, a targeting-group combo, one action per relation mode, and
        /// one action per targeting-group definition.
        /// </summary>
        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            MyTerminalControlCombobox<T> combo = new MyTerminalControlCombobox<T>(
                "TargetLock",
                MySpaceTexts.DefensiveCombatBlock_DefendAgainst,
                MySpaceTexts.DefensiveCombatBlock_DefendAgainst_Tooltip, 
                false, 
                false
            );
            combo.ComboBoxContent = FillTargetLockList;
            combo.Getter = GetTargetingLockOption;
            combo.Setter = SetTargetingLockOption;
            MyTerminalControlFactory.AddControl(combo);

            List<MyTargetingGroupDefinition> groups = MyDefinitionManager.Static.GetTargetingGroupDefinitions();
            MyTerminalControlCombobox<T> combo2 = new MyTerminalControlCombobox<T>(
                "TargetingGroup",
                MySpaceTexts.DefensiveCombatBlock_WithSubsystem,
                MySpaceTexts.DefensiveCombatBlock_WithSubsystem_Tooltip,
                false,
                false
            );

            // Key 0 is the default entry. Key i + 1 maps to groups[i], the same offset that
            // SetCurrentTargetingModeIndex removes.
            combo2.ComboBoxContent = delegate(List<MyTerminalControlComboBoxItem> list)
            {
                list.Add(new MyTerminalControlComboBoxItem
                {
                    Key = (long)0,
                    Value = MySpaceTexts.BlockPropertyItem_TargetOptions_Default                    
                });
                long num = (long) 1;
                foreach (MyTargetingGroupDefinition item in groups)
                {
                    MyStringId orCompute = MySpaceTexts.BlockPropertyItem_TargetOptions_Unknown;
                    // Groups without display text are listed with the generic unknown label.
                    if (item.DisplayNameText != null)
                    {
                        orCompute = MyStringId.GetOrCompute(item.DisplayNameText);
                    }
                    list.Add(new MyTerminalControlComboBoxItem
                    {
                        Key = num,
                        Value = orCompute
                    });
                    num += (long) 1;
                }
            };

            combo2.Getter = GetCurrentTargetingModeIndex;
            combo2.Setter = SetCurrentTargetingModeIndex;
            MyTerminalControlFactory.AddControl(combo2);

            // The format is filled with the translated mode name to build each action's title.
            string BulkFormat = MyTexts.GetString(MySpaceTexts.BlockPropertyTitle_SetAttackModeFormat);
            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetAttackMode_EnemiesOnly", new StringBuilder(string.Format(BulkFormat,
                MyTexts.GetString(Translate(MyGridTargetingRelationFiltering.Enemy)))), MyTerminalActionIcons.TOGGLE)
            {
                Action = (block) =>
                {
                    SetTargetingLockOption(block, (long)MyGridTargetingRelationFiltering.Enemy);
                },
                Writer = (block, sb) =>
                {
                    // The toolbar text shows the block's current mode, whichever action is bound.
                    sb.Append(Translate((MyGridTargetingRelationFiltering)GetTargetingLockOption(block)));
                }
            });

            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetAttackMode_EnemiesAndNeutrals", new StringBuilder(string.Format(BulkFormat,
                MyTexts.GetString(Translate(MyGridTargetingRelationFiltering.EnemyAndNeutral)))), MyTerminalActionIcons.TOGGLE)
            {
                Action = (block) =>
                {
                    SetTargetingLockOption(block, (long)MyGridTargetingRelationFiltering.EnemyAndNeutral);
                },
                Writer = (block, sb) =>
                {
                    sb.Append(Translate((MyGridTargetingRelationFiltering)GetTargetingLockOption(block)));
                }
            });

            // Indices start at 1 to match the combo keys. selected copies the loop value so each
            // closure keeps its own index.
            int groupIndex = 1;
            foreach (MyTargetingGroupDefinition group in groups)
            {
                int selected = groupIndex;
                StringBuilder tempString = new StringBuilder(MyTexts.GetString(MySpaceTexts.BlockPropertyText_TargetOptions_Target));
                tempString.Append(group.DisplayNameText);

                // Action ids include the group's subtype name, so each group gets its own action
                // id.
                MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetTargetingGroup_" + group.Id.SubtypeName, tempString, group.ActionIcon)
                {
                    Action = delegate(T x)
                    {
                        SetCurrentTargetingModeIndex(x, selected);
                    },
                    Writer = delegate(T x, StringBuilder to)
                    {
                        to.Append(group.DisplayNameText);
                    }
                });
                groupIndex++;
            }
        }

        /// <summary>
        /// Registers only the relation combo, with attack-mode labels.
        /// </summary>
        public void CreateTerminalControls_CombatBlockTargetLock<T>() where T : MyTerminalBlock
        {
            var combo = new MyTerminalControlCombobox<T>(
                "TargetLock",
                MySpaceTexts.BlockPropertyTitle_AttackMode,
                MySpaceTexts.BlockPropertyTitle_AttackMode,
                false,
                false
            );
            combo.ComboBoxContent = FillTargetLockList;
            combo.Getter = GetTargetingLockOption;
            combo.Setter = SetTargetingLockOption;
            MyTerminalControlFactory.AddControl(combo);
        }

        /// <summary>
        /// Same group combo and actions as CreateTerminalControls, but with threatening-subsystem
        /// labels and no relation combo.
        /// </summary>
        public void CreateTerminalControls_CombatBlockTargetGroup<T>() where T : MyTerminalBlock
        {
            List<MyTargetingGroupDefinition> groups = MyDefinitionManager.Static.GetTargetingGroupDefinitions();
            MyTerminalControlCombobox<T> combo2 = new MyTerminalControlCombobox<T>(
                "TargetingGroup",
                MySpaceTexts.DefensiveCombatBlock_ThreateningSubsystem,
                MySpaceTexts.DefensiveCombatBlock_ThreateningSubsystemTooltip,
                false,
                false
            );

            combo2.ComboBoxContent = delegate(List<MyTerminalControlComboBoxItem> list)
            {
                list.Add(new MyTerminalControlComboBoxItem
                {
                    Key = (long)0,
                    Value = MySpaceTexts.BlockPropertyItem_TargetOptions_Default
                });
                long num = (long)1;
                foreach (MyTargetingGroupDefinition item in groups)
                {
                    MyStringId orCompute = MySpaceTexts.BlockPropertyItem_TargetOptions_Unknown;
                    if (item.DisplayNameText != null)
                    {
                        orCompute = MyStringId.GetOrCompute(item.DisplayNameText);
                    }
                    list.Add(new MyTerminalControlComboBoxItem
                    {
                        Key = num,
                        Value = orCompute
                    });
                    num += (long)1;
                }
            };

            combo2.Getter = GetCurrentTargetingModeIndex;
            combo2.Setter = SetCurrentTargetingModeIndex;
            MyTerminalControlFactory.AddControl(combo2);

            string BulkFormat = MyTexts.GetString(MySpaceTexts.BlockPropertyTitle_SetAttackModeFormat);
            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetAttackMode_EnemiesOnly", new StringBuilder(string.Format(BulkFormat,
                MyTexts.GetString(Translate(MyGridTargetingRelationFiltering.Enemy)))), MyTerminalActionIcons.TOGGLE)
            {
                Action = (block) =>
                {
                    SetTargetingLockOption(block, (long)MyGridTargetingRelationFiltering.Enemy);
                },
                Writer = (block, sb) =>
                {
                    sb.Append(Translate((MyGridTargetingRelationFiltering)GetTargetingLockOption(block)));
                }
            });

            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetAttackMode_EnemiesAndNeutrals", new StringBuilder(string.Format(BulkFormat,
                MyTexts.GetString(Translate(MyGridTargetingRelationFiltering.EnemyAndNeutral)))), MyTerminalActionIcons.TOGGLE)
            {
                Action = (block) =>
                {
                    SetTargetingLockOption(block, (long)MyGridTargetingRelationFiltering.EnemyAndNeutral);
                },
                Writer = (block, sb) =>
                {
                    sb.Append(Translate((MyGridTargetingRelationFiltering)GetTargetingLockOption(block)));
                }
            });

            int groupIndex = 1;
            foreach (MyTargetingGroupDefinition group in groups)
            {
                int selected = groupIndex;
                StringBuilder tempString = new StringBuilder(MyTexts.GetString(MySpaceTexts.BlockPropertyText_TargetOptions_Target));
                tempString.Append(group.DisplayNameText);
                MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetTargetingGroup_" + group.Id.SubtypeName, tempString, group.ActionIcon)
                {
                    Action = delegate (T x) { SetCurrentTargetingModeIndex(x, selected); },
                    Writer = delegate (T x, StringBuilder to) { to.Append(group.DisplayNameText); }
                });

                groupIndex++;
            }
        }

        /// <summary>
        /// Maps a filter mode to its label text. Unknown modes map to Blank.
        /// </summary>
        private static MyStringId Translate(MyGridTargetingRelationFiltering mode)
        {
            switch (mode)
            {
                case MyGridTargetingRelationFiltering.Enemy:
                    return MySpaceTexts.AttackMode_EnemiesOnly;
                case MyGridTargetingRelationFiltering.EnemyAndNeutral:
                    return MySpaceTexts.AttackMode_EnemiesAndNeutrals;
                default:
                    break;
            }
            return MySpaceTexts.Blank;
        }

        /// <summary>
        /// A missing component is ignored. A null definition stores NullOrEmpty, which is the
        /// default entry.
        /// </summary>
        private static void SetTargetingMode<T>(T block, MyTargetingGroupDefinition definition) where T : MyTerminalBlock
        {
            MySearchEnemyComponent comp = block.Components.Get<MySearchEnemyComponent>();
            if (comp == null)
            {
                return;
            }

            MyStringHash newHash = definition == null ? MyStringHash.NullOrEmpty : MyStringHash.GetOrCompute(definition.Id.SubtypeName);
            comp.m_subsystemsToDestroy.Value = newHash;
        }

        /// <summary>
        /// Converts a combo key to a definition. Values of 0 or below select the default; for
        /// example, index 3 selects definitions[2].
        /// </summary>
        private static void SetCurrentTargetingModeIndex<T>(T block, long index) where T : MyTerminalBlock
        {
            List<MyTargetingGroupDefinition> definitions = MyDefinitionManager.Static.GetTargetingGroupDefinitions();
            if (index <= 0L)
            {
                SetTargetingMode(block, null);
                return;
            }
            index -= 1L;
            SetTargetingMode(block, definitions[(int)index]);
        }

        /// <summary>
        /// Reverse of the setter. An unset subsystem gives 0. A subtype not found in the
        /// definitions gives FindIndex -1 + 1 = 0, so it shows as default.
        /// </summary>
        private static long GetCurrentTargetingModeIndex<T>(T block) where T : MyTerminalBlock
        {
            MySearchEnemyComponent comp = block.Components.Get<MySearchEnemyComponent>();
            if (comp == null)
            {
                return 0L;
            }

            List<MyTargetingGroupDefinition> definitions = MyDefinitionManager.Static.GetTargetingGroupDefinitions();
            MyStringHash currentSubsystem = comp.m_subsystemsToDestroy.Value;
            if (currentSubsystem == MyStringHash.NullOrEmpty)
            {
                return 0L;
            }

            string currentString = currentSubsystem.String;
            return definitions.FindIndex((x) => x.Id.SubtypeName == currentString) + 1;
        }

        /// <summary>
        /// Keys are the enum values themselves, so combo keys match the stored byte.
        /// </summary>
        private static void FillTargetLockList(List<MyTerminalControlComboBoxItem> list)
        {
            list.Add(new MyTerminalControlComboBoxItem
            {
                Key = (long)MyGridTargetingRelationFiltering.Enemy,
                Value = MySpaceTexts.DefensiveCombatBlock_TargetLock_Enemies
            });

            list.Add(new MyTerminalControlComboBoxItem
            {
                Key = (long)MyGridTargetingRelationFiltering.EnemyAndNeutral,
                Value = MySpaceTexts.DefensiveCombatBlock_TargetLock_EnemiesAndNeutrals
            });
        }

        /// <summary>
        /// Blocks without this component report 0.
        /// </summary>
        private static long GetTargetingLockOption<T>(T b) where T : MyTerminalBlock
        {
            MySearchEnemyComponent comp;
            if (b.Components.TryGet(out comp))
                return comp.m_targetingLockOptions.Value;
            else
                return 0L;
        }

        /// <summary>
        /// The long is narrowed to a byte, which holds both filter values the combo offers.
        /// </summary>
        private static void SetTargetingLockOption<T>(T b, long value) where T : MyTerminalBlock
        {
            MySearchEnemyComponent comp;
            if (b.Components.TryGet(out comp))
                comp.m_targetingLockOptions.Value = ((byte)value);
        }

        #region Mod Api
        /// <summary>
        /// Mod interface view of FoundEnemy, following the same server/client rules.
        /// </summary>
        IMyEntity IMySearchEnemyComponent.FoundEnemy
        {
            get
            {
                return this.FoundEnemy;
            }
        }

        /// <summary>
        /// Mod handlers are rebuilt as MyEntity-typed delegates over the same target and method.
        /// </summary>
        event Action<IMyEntity> IMySearchEnemyComponent.SearchComplete
        {
            add
            {
                this.SearchComplete += GetDelegate(value);
            }
            remove
            {
                this.SearchComplete -= GetDelegate(value);
            }
        }

        event Action<IMyEntity, IMyEntity, bool> IMySearchEnemyComponent.TargetChanged
        {
            add
            {
                this.TargetChanged += GetDelegate(value);
            }
            remove
            {
                this.TargetChanged -= GetDelegate(value);
            }
        }

        private Action<MyEntity, MyEntity, bool> GetDelegate(Action<IMyEntity, IMyEntity, bool> value)
        {
            // Binding works because MyEntity implements IMyEntity, so a method taking IMyEntity
            // accepts MyEntity arguments.
            return (Action<MyEntity, MyEntity, bool>)Delegate.CreateDelegate(typeof(Action<MyEntity, MyEntity, bool>), value.Target, value.Method);
        }

        private Action<MyEntity> GetDelegate(Action<IMyEntity> value)
        {
            return (Action<MyEntity>)Delegate.CreateDelegate(typeof(Action<MyEntity>), value.Target, value.Method);
        }


        public MyGridTargetingRelationFiltering TargetingLockOptions
        {
            get
            {
                return (MyGridTargetingRelationFiltering)m_targetingLockOptions.Value;
            }
            set
            {
                m_targetingLockOptions.Value = (byte)value;
            }
        }

        /// <summary>
        /// Null when there is no target, and on clients when the synced id does not resolve to an
        /// entity.
        /// </summary>
        public long? FoundEnemyId
        {
            get
            {
                var found = FoundEnemy;
                return found?.EntityId;
            }
        }

        /// <summary>
        /// Direct access to the synced subsystem hash. NullOrEmpty means the default group.
        /// </summary>
        public MyStringHash SubsystemsToDestroy
        {
            get
            {
                return m_subsystemsToDestroy.Value;
            }
            set
            {
                m_subsystemsToDestroy.Value = value;
            }
        }

        #endregion Mod Api
    }
}
