/*
 * Lets an AI combat block fire a chosen set of weapon blocks and aim them with lead prediction.
 * The server owns the synced list of selected entity IDs, and a local map turns those IDs into
 * live blocks: entries start as null placeholders and RecacheWeapons fills them once the entity
 * exists and passes validation. Terminal list boxes stage picks in per-component lists, and the
 * buttons send selection or unselection requests to the server, which rewrites the synced list;
 * each machine then rebuilds its map in the ValueChanged handler. In combat, SetWeaponsShooting
 * and GetPredictedPositionImplementation drive the guns through replaceable delegates. Grid-link,
 * grid-copy, split and close events keep the selection inside this block's logical group.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.EntityComponents.Blocks;
using Sandbox.Game.Entities.Interfaces;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using Sandbox;
using SpaceEngineers.Game.Entities.Blocks;
using System;
using System.Collections.Generic;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Interfaces;
using VRage.Groups;
using VRage.Library.Collections;
using VRage.ModAPI;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Abstract base: a subclass supplies whether the weapon GUI shows, the firing cone in degrees
    /// and the IDs stored in its object builder. The four behaviour delegates start as the
    /// *Implementation methods, but they are public properties, so other code can replace them.
    /// </summary>
    public abstract class MyOffensiveWithWeaponsCombatComponent : MyOffensiveCombatAbstractComponent
    {
        /// <summary>
        /// The authoritative selection, written on the server and replicated to clients, which
        /// react through SelectedWeaponsOnValueChanged. Order matters: SetWeaponsShooting takes the
        /// shooting direction from the first ID that resolves, and GetFirstWeaponAbleToShoot
        /// returns the first qualifying gun.
        /// </summary>
        protected readonly Sync<List<long>, SyncDirection.FromServer> m_selectedWeapons;
        /// <summary>
        /// Keys mirror the selected IDs. A null value means the ID has not yet been resolved to a
        /// live, valid block. The OnAdded and OnRemoved handlers attach and detach the block's
        /// removal and close events.
        /// </summary>
        protected DictionaryWrapper<long, MyTerminalBlock> m_boundedBlocks = new DictionaryWrapper<long, MyTerminalBlock>();
        protected Func<IMyTerminalBlock, bool> m_blockValidation;
        protected Func<IMyEntity, IMyAttackPatternComponent, double, Vector3D> m_getPredictedLookAt;
        protected Action<IMyCubeGrid, MyObjectBuilder_CubeGrid, IMyAttackPatternComponent> m_clearBlocksShootingState;
        protected Action<IMyTerminalBlock, bool, double, Vector3D?, Base6Directions.Direction> m_setShooting;
        /// <summary>
        /// Items picked in the terminal list boxes, held until the add or remove button is pressed.
        /// </summary>
        private List<MyGuiControlListbox.Item> m_selectedToolsToAdd = new List<MyGuiControlListbox.Item>();
        private List<MyGuiControlListbox.Item> m_selectedToolsToRemove = new List<MyGuiControlListbox.Item>();
        /// <summary>
        /// 6400 is 80 squared. It is the lower clamp for the range test in
        /// GetFirstWeaponAbleToShoot and the threshold above which averaged muzzle positions are
        /// used as the shot origin.
        /// </summary>
        private const float AVERAGING_REFERENCE_MIN_RANGE_SQ = 6400f;
        /// <summary>
        /// Written only by GetPredictedPositionInterceptor; it holds the look-at point from its
        /// last call.
        /// </summary>
        protected Vector3D? m_lastPredictedPosition;
        /// <summary>
        /// The starting value (long before any frame) makes the first read of the cached list always rebuild it.
        /// </summary>
        long m_lastCacheTime = int.MinValue;
        List<MyTerminalBlock> m_cachedAvailableBlocks = new List<MyTerminalBlock>();
        /// <summary>
        /// Returns one shared list instance, rebuilt only when more than 100 gameplay frames have
        /// passed since the last rebuild. Callers that sort it, such as AvailableWeaponsList,
        /// reorder the cache itself.
        /// </summary>
        private List<MyTerminalBlock> m_availableBlocks
        {
            get
            {
                // Example: last rebuild at frame 120. At frame 200 the difference is 80, so the
                // cache is reused; at frame 250 it is 130, so the list is rebuilt.
                if (MySession.Static.GameplayFrameCounter - m_lastCacheTime > 100) 
                {
                    m_lastCacheTime = MySession.Static.GameplayFrameCounter;
                    CacheBlocks();
                }
                return m_cachedAvailableBlocks;
            }
        }

        /// <summary>
        /// Installs the default behaviours. SetShooting, GetPredictedLookAt and BlockValidation are
        /// invoked through these properties, and SetShooting and GetPredictedLookAt are called
        /// without a null check, so a replacement must not set them to null.
        /// </summary>
        public MyOffensiveWithWeaponsCombatComponent() 
        {
            SetShooting = SetShootingImplementation;
            BlockValidation = BlockValidationImplementation;
            GetPredictedLookAt = GetPredictedPositionImplementation;
            ClearBlocksShootingState = ClearBlockShootingStateImplementation;
        }

        /// <summary>
        /// Gates visibility of the four weapon terminal controls, together with IsSelected.
        /// </summary>
        abstract protected bool CanShowWeaponsGui();
        /// <summary>
        /// Half-angle in degrees. SetShootingImplementation compares it with the look-to-target and
        /// look-to-gun angles; GetInfoForCustomInfo uses it to decide whether a gun counts as
        /// facing forward.
        /// </summary>
        abstract protected float GetAngleAllowedToShoot();
        /// <summary>
        /// May return null, in which case the selection starts empty.
        /// </summary>
        abstract protected List<long> GetSelectedWeaponsFromOB();

        /// <summary>
        /// The map's events are hooked here, before OnAddedToContainer writes the first placeholder
        /// entries.
        /// </summary>
        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_boundedBlocks.OnAdded += OnBoundedBlocksAdded;
            m_boundedBlocks.OnRemoved += OnBoundedBlockRemoved;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            AiBlockSystem.OnGridCopy += OnGridCopy;
            m_selectedWeapons.ValueChanged += SelectedWeaponsOnValueChanged;
            // The builder list is copied into the synced value with SetLocalValue, so this machine
            // sets it without sending anything. Each ID gets a null map placeholder, and resolving
            // them is left to RecacheWeapons.
            List<long> weapons = GetSelectedWeaponsFromOB();
            if (weapons != null)
            {
                m_selectedWeapons.SetLocalValue(new List<long>(weapons));
                foreach (var weaponId in weapons) 
                {
                    m_boundedBlocks[weaponId] = null;
                }
            }
            else 
            {
                m_selectedWeapons.SetLocalValue(new List<long>());
            }
        }

        /// <summary>
        /// Only grids that are not previews and have physics get the connection hook. The same test
        /// guards the unhook in OnBeforeRemovedFromContainer and the rehook in OnCubeGridChanged,
        /// so subscriptions stay paired. RecacheWeapons then resolves the placeholders created when
        /// the component was added.
        /// </summary>
        public override void UpdateOnceBeforeFrame()
        {
            base.UpdateOnceBeforeFrame();
            if (Grid != null)
            {
                if (Grid.IsPreview == false 
                    && Grid.Physics != null)
                {
                    Grid.OnConnectionChangeCompleted += OnConnectionChangeCompleted;
                }
            }
            RecacheWeapons();
        }

        /// <summary>
        /// Reacts only to logical-link changes. It keeps the selected IDs whose entity exists on a
        /// grid still logically connected to this block's grid, and refreshes their map values with
        /// the live block. Only the server publishes the trimmed list. Example: selected [A, B] and
        /// B's grid disconnects, so the server sets [A], and ValueChanged then drops B from every
        /// machine's map.
        /// </summary>
        void OnConnectionChangeCompleted(MyCubeGrid arg1, VRage.Game.ModAPI.GridLinkTypeEnum arg2)
         {
             if (arg2 != GridLinkTypeEnum.Logical)
                 return;
             if (base.Entity == null)
                 return;
             var joinedGrids = (Entity as MyCubeBlock).CubeGrid.GetConnectedGrids(GridLinkTypeEnum.Logical, null);
 
             var weaponsList = new List<long>();
             foreach (var weaponUId in m_selectedWeapons.Value)
             {
                 var weapon = MyEntities.GetEntityById(weaponUId) as MyTerminalBlock;
                 if (weapon != null && joinedGrids.Contains(weapon.CubeGrid))
                 {
                     weaponsList.Add(weaponUId);
                     m_boundedBlocks[weapon.EntityId] = weapon;
                 }
             }
             if(Sync.IsServer)
                 m_selectedWeapons.Value = weaponsList;
         }

        /// <summary>
        /// Runs when AiBlockSystem reports a grid copy. It acts only if weapons are selected and
        /// this component is selected and active; on the server the combat state must also be
        /// active. Clients skip that last check.
        /// </summary>
        private void OnGridCopy(MyCubeGrid original, MyObjectBuilder_CubeGrid obj)
        {
            if (m_selectedWeapons.Value.Count == 0)
                return;
            if (!IsSelected || !IsActive() 
                || (Sync.IsServer == true && AiBlockSystem.CombatStateActive == false)) 
                return;
            ClearBlocksShootingState?.InvokeIfNotNull(original, obj, this);
        }

        /// <summary>
        /// Matches builder blocks to selected IDs by EntityId and clears the terminal shooting flag
        /// on gun builders, so the copied guns are stored as not shooting. Other builder types are
        /// left untouched.
        /// </summary>
        private void ClearBlockShootingStateImplementation(IMyCubeGrid grid, MyObjectBuilder_CubeGrid obj, IMyAttackPatternComponent patternComponent) 
        {
            HashSet<long> bounded = new HashSet<long>(m_selectedWeapons.Value);
            foreach (var cubeBlock in obj.CubeBlocks)
            {
                if (bounded.Contains(cubeBlock.EntityId))
                {
                    var turret = cubeBlock as MyObjectBuilder_UserControllableGun;
                    if (turret != null)
                    {
                        turret.IsShootingFromTerminal = false;
                    }
                }
            }
        }

        /// <summary>
        /// Registers four controls for block type B. Each control finds component T on the block,
        /// and all four share IsWeaponGuiVisible. The prefix keeps control IDs distinct between
        /// subclasses that call this for the same block type.
        /// </summary>
        protected static void CreateWeaponTerminalControls<B, T>(string controlPrefix) 
            where B : MyTerminalBlock where T : MyOffensiveWithWeaponsCombatComponent
        {
            MyTerminalControlListbox<B> listBoxWeapons = new MyTerminalControlListbox<B>(
                "OffensiveCombat" + controlPrefix + "_SelectedWeapons",
                MySpaceTexts.OffensiveCombatHitAndRun_AvailiableWeapons_Title,
                MySpaceTexts.Blank,
                true, 8);
            listBoxWeapons.ListContent = AvailableWeaponsList<T>;
            listBoxWeapons.ItemSelected = ChangeToolsToSelect<T>;
            listBoxWeapons.Visible = IsWeaponGuiVisible<B, T>;
            MyTerminalControlFactory.AddControl(listBoxWeapons);

            MyTerminalControlButton<B> addSelectedWeapons = new MyTerminalControlButton<B>(
                "OffensiveCombat" + controlPrefix + "_AddSelectedTool",
                MySpaceTexts.OffensiveCombatHitAndRun_AddWeapon_Title,
                MySpaceTexts.OffensiveCombatHitAndRun_AddWeapon_Tooltip,
                SendWeaponSelectionPressed<T>);
            addSelectedWeapons.Visible = IsWeaponGuiVisible<B, T>;
            MyTerminalControlFactory.AddControl(addSelectedWeapons);

            MyTerminalControlListbox<B> listBoxSelectedWeapons = new MyTerminalControlListbox<B>(
                "OffensiveCombat" + controlPrefix + "_SelectedToolsList",
                MySpaceTexts.OffensiveCombatHitAndRun_SelectedWeapons_Title,
                MySpaceTexts.Blank,
                true, 8);
            listBoxSelectedWeapons.ItemSelected = ChangeToolsToUnselect<T>;
            listBoxSelectedWeapons.ListContent = SelectedWeaponsList<T>;
            listBoxSelectedWeapons.Visible = IsWeaponGuiVisible<B, T>;
            MyTerminalControlFactory.AddControl(listBoxSelectedWeapons);

            MyTerminalControlButton<B> removeSelectedWeapons = new MyTerminalControlButton<B>(
                "OffensiveCombat" + controlPrefix + "_AvailableWeapons",
                MySpaceTexts.OffensiveCombatHitAndRun_RemoveWeapon_Title,
                MySpaceTexts.OffensiveCombatHitAndRun_RemoveWeapon_Tooltip,
                SendWeaponUnselectionPressed<T>);
            removeSelectedWeapons.Visible = IsWeaponGuiVisible<B, T>;
            MyTerminalControlFactory.AddControl(removeSelectedWeapons);
        }

        /// <summary>
        /// Without a working movement block, every selected weapon is told to stop, whatever the
        /// caller passed. IDs that no longer resolve to an entity are skipped. The shooting
        /// direction comes from the first one in list order that does resolve.
        /// </summary>
        protected void SetWeaponsShooting(bool canShoot, double distanceToTargetSq, Vector3D? target) 
        {
            if (!HasWorkingMovementBlock)
                canShoot = false;
            bool directionFound = false;
            Base6Directions.Direction shootDir = Base6Directions.Direction.Forward;
            foreach (var weaponUID in m_selectedWeapons.Value)
            {
                var weapon = MyEntities.GetEntityById(weaponUID) as IMyTerminalBlock;
                if (weapon == null) continue;
                if (directionFound == false) 
                {
                    shootDir = weapon.Orientation.Forward;
                    directionFound = true;
                }
                SetShooting.Invoke(weapon, canShoot, distanceToTargetSq, target, shootDir);
            }
        }

        /// <summary>
        /// Default: there is no forward constraint, and the check passes with a null direction.
        /// </summary>
        protected virtual bool CheckForward(out Vector3D? direction) 
        {
            direction = null;
            return true;
        }

        /// <summary>
        /// Default: accepts every gun whatever its facing. Subclasses can narrow this.
        /// </summary>
        protected virtual bool CheckGunDirection(Vector3D gunFw, Vector3D? forwardNorm) 
        {
            return true;
        }

        /// <summary>
        /// Scans resolved, non-turret guns. A gun is in range when MaxTrajectory squared exceeds
        /// the clamped distance squared. In-range guns that pass CheckGunDirection are counted:
        /// their muzzles are averaged and the first one is returned. Out-of-range guns only compete
        /// as a fallback, where the longest MaxTrajectory wins. In-range guns that fail the
        /// direction check are ignored entirely. Example: two qualifying guns with muzzles at
        /// (0,0,0) and (2,0,0) give averagePos (1,0,0). With no qualifying gun, averagePos is null
        /// and the fallback, which may be null, is returned.
        /// </summary>
        protected IMyGunObject<MyGunBase> GetFirstWeaponAbleToShoot(IMyEntity target, double distanceToTargetSq, out Vector3D? averagePos) 
        {
            averagePos = Vector3D.Zero;
            int count = 0;
            IMyGunObject<MyGunBase> firstGun = null;
            var forwardValid = CheckForward(out var forward);
            if (forwardValid == false)
            {
                return null;
            }

            IMyGunObject<MyGunBase> targetNonCompensatingWeapon = null;
            double targetMaxDistance = double.NegativeInfinity;

            var distSqr = distanceToTargetSq;
            // Because of the clamp, a gun whose MaxTrajectory is 80 or less never counts as in
            // range. At a squared distance of 2500, a gun with MaxTrajectory 70 gives 4900, which
            // is not above 6400, so it is treated as out of range.
            if (distSqr < AVERAGING_REFERENCE_MIN_RANGE_SQ) //Doesn't allow to group when too close
                distSqr = AVERAGING_REFERENCE_MIN_RANGE_SQ; 
            foreach (var weaponId in m_selectedWeapons.Value)
            {
                // Placeholder entries succeed here with a null value and are then rejected by the
                // type test below.
                if (m_boundedBlocks.TryGetValue(weaponId, out var weapon))
                {
                    if (weapon is IMyGunObject<MyGunBase> gun
                        && !(weapon is MyLargeTurretBase))
                    {
                        float maximumTrajectory = gun.GunBase.CurrentAmmoDefinition.MaxTrajectory;
                        if (maximumTrajectory * maximumTrajectory > distSqr)
                        {
                            if (CheckGunDirection(weapon.WorldMatrix.Forward, forward))
                            {
                                count++;
                                averagePos += gun.GetMuzzlePosition();
                                firstGun ??= gun;
                            }
                        }
                        else if (maximumTrajectory > targetMaxDistance)
                        {
                            targetNonCompensatingWeapon = gun;
                            targetMaxDistance = maximumTrajectory;
                        }
                    }
                }
            }
            if (count > 0)
            {
                averagePos /= count;
                return firstGun;
            }
            averagePos = null;
            return targetNonCompensatingWeapon;
        }

        /// <summary>
        /// The empty branches are acceptance paths: a block passes the first stage if it is itself
        /// a MyGunBase gun object or carries a component implementing
        /// IMyGunObject&lt;MyDeviceBase&gt;. It must also share this block's logical group, and
        /// large turrets are refused.
        /// </summary>
        private bool BlockValidationImplementation(IMyCubeBlock block) 
        {
            if (block is IMyGunObject<MyGunBase>) { }
            else if (block.Components.TryGet<IMyGunObject<MyDeviceBase>>(out var comp))
            {

            }
            else 
            {
                return false;
            }
            if (!(Entity as MyCubeBlock).CubeGrid.IsInSameLogicalGroupAs(block.CubeGrid))
            {
                return false;
            }
            if (block is MyLargeTurretBase)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only a resolved block gets the removal and close hooks. A null placeholder just
        /// refreshes the detailed info.
        /// </summary>
        void OnBoundedBlocksAdded(long arg1, MyTerminalBlock arg2)
        {
            if (arg2 != null)
            {
                arg2.RemovedFromScene += WeaponRemovedTool;
                arg2.OnClose += WeaponRemovedTool;
            }
            (Entity as MyTerminalBlock).SetDetailedInfoDirty();
        }

        void OnBoundedBlockRemoved(long arg1, MyTerminalBlock arg2)
        {
            if (arg2 != null)
            {
                arg2.RemovedFromScene -= WeaponRemovedTool;
                arg2.OnClose -= WeaponRemovedTool;
            }
            (Entity as MyTerminalBlock).SetDetailedInfoDirty();
        }

        /// <summary>
        /// If the block left the scene because of a grid split, the decision is queued on the game
        /// thread. If this block has no grid by then, nothing happens. If the weapon ended up with
        /// no grid or outside this block's logical group, the method runs again for it. If it
        /// stayed in the group, nothing changes and its hooks stay attached. Otherwise the server
        /// broadcasts an unselection for it, and every machine detaches the hooks.
        /// </summary>
        void WeaponRemovedTool(MyEntity tool)
        {
            if (tool is IMyCubeBlock block && block.SlimBlock.IsMovedBySplit)
            {
                MySandboxGame.Static.Invoke(() =>
               {
                   var grid = (Entity as MyCubeBlock)?.CubeGrid;
                   if (grid == null)
                       return;
                   var blockGrid = block.CubeGrid;
                   if (blockGrid == null)
                   {
                       WeaponRemovedTool(tool);
                       return;
                   }

                   if (!blockGrid.IsInSameLogicalGroupAs(grid)) 
                   {
                       WeaponRemovedTool(tool);
                   }
               }, "OffensiveWithWeapons:WeaponRemoved");
            }
            else
            {
                if (Sync.IsServer)
                    SyncWeaponUnselection(new List<long> { tool.EntityId });
                tool.RemovedFromScene -= WeaponRemovedTool;
                tool.OnClose -= WeaponRemovedTool;
            }
        }

        /// <summary>
        /// Walks every grid in this grid's logical group and keeps the terminal blocks that pass
        /// ValidateBlock. When there is no group, the cache is left empty.
        /// </summary>
        private void CacheBlocks() 
        {
            m_cachedAvailableBlocks.Clear();
            var grid = (Entity as MyCubeBlock).CubeGrid;
            var group = MyCubeGridGroups.Static.Logical.GetGroup(grid);
            if (group != null)
            {
                foreach (var node in group.Nodes)
                {
                    foreach (var block in node.NodeData.GetFatBlocks())
                    {
                        if (block is MyTerminalBlock tBlock)
                        {
                            if (ValidateBlock(tBlock)) 
                            {
                                m_cachedAvailableBlocks.Add(tBlock);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Goes through the delegate, so a replaced GetPredictedLookAt is used here too.
        /// </summary>
        protected Vector3D? GetPredictedPosition(MyEntity target, double distanceToTargetSq)
        {
            return GetPredictedLookAt.Invoke(target, this, distanceToTargetSq);
        }

        /// <summary>
        /// Returns null when no enemy has been found or this entity is gone. Distance is measured
        /// between the two entity origins, and the result is stored in m_lastPredictedPosition.
        /// </summary>
        protected virtual Vector3D? GetPredictedPositionInterceptor(Vector3D? prevLookAt)
        {
            var interceptedEntity = m_searchEnemyComponent.FoundEnemy;
            if (interceptedEntity == null || Entity == null)
            {
                return null;
            }
            var distanceSq = (interceptedEntity.WorldMatrix.Translation - Entity.WorldMatrix.Translation).LengthSquared();
            var lookAt = GetPredictedLookAt.Invoke(interceptedEntity, this, distanceSq);
            m_lastPredictedPosition = lookAt;
            return lookAt;
        }

        /// <summary>
        /// Characters are aimed at the turret system's character aim position; other targets at
        /// their world translation. Without any usable gun, that point is returned with no lead.
        /// Otherwise the turret prediction is fed this grid's linear velocity (zero without
        /// physics), the gun's ammo and the target's velocity. For a block target, the velocity
        /// comes from its grid.
        /// </summary>
        protected Vector3D GetPredictedPositionImplementation(IMyEntity target, IMyAttackPatternComponent patternComponent, double distanceToTargetSq) 
        {
            Vector3D targetDamageOriginPos = (target as MyCharacter)?.Let(MyLargeTurretTargetingSystem.GetCharacterAimPosition) ?? target.WorldMatrix.Translation;
            IMyGunObject<MyGunBase> gun = GetFirstWeaponAbleToShoot(target, distanceToTargetSq, out var averagePos);
            if (gun == null)
                return targetDamageOriginPos;
            var projectileDirection = (Entity as MyCubeBlock).CubeGrid.Physics?.LinearVelocity ?? Vector3.Zero;
            var ammoDefinition = gun.GunBase.CurrentAmmoDefinition as MyAmmoDefinition;
            var targetLinearVelocity = target is MyCubeBlock targetBlock ? (targetBlock.CubeGrid.Physics?.LinearVelocity ?? Vector3.Zero) : (target.Physics?.LinearVelocity ?? Vector3.Zero);
            // The unclamped distance picks the origin. At a squared distance of 10000 the averaged
            // muzzle is used if one exists; at 2500 the single gun's muzzle is used.
            Vector3D startPos;
            //heavy averaging у дальнобоев может приводить к конкратно толстым промахам по близкой цели
            if (distanceToTargetSq > AVERAGING_REFERENCE_MIN_RANGE_SQ)
            {
                startPos = averagePos ?? gun.GetMuzzlePosition();
            }
            else
            {
                startPos = gun.GetMuzzlePosition();
            }
            var res = MyLargeTurretTargetingSystem.MyPositionPrediction.GetTargetingCoordinates(startPos, projectileDirection, ammoDefinition, targetDamageOriginPos, targetLinearVelocity, out var deflectRiskFlag, out var priorityPosition);
            var activeAI = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.MovementBlock);
            if (activeAI != null)
            {
                // This equals the movement block position plus the vector from muzzle to intercept
                // point. Looking from the movement block at this point then gives the same
                // direction as aiming from the muzzle. Example: with the muzzle 5 units right of
                // the movement block, the point moves 5 units left.
                return res - (startPos - activeAI.Entity.WorldMatrix.Translation);
            }
            return res;
        }

        /// <summary>
        /// All three must hold: component T is present, it is the selected component, and the
        /// subclass allows the GUI.
        /// </summary>
        private static bool IsWeaponGuiVisible<B, T>(B b) where B : MyTerminalBlock where T : MyOffensiveWithWeaponsCombatComponent
        {
            return b.Components.TryGet<T>(out var combatComp) && combatComp.IsSelected && combatComp.CanShowWeaponsGui();
        }

        /// <summary>
        /// Sorts the shared cache in place, case-insensitively by display name, and lists only
        /// functional blocks. Each item's UserData is the block's EntityId, which the button
        /// handlers read back as a long. Already-selected blocks remain listed;
        /// SendWeaponSelectionPressed filters them out.
        /// </summary>
        private static void AvailableWeaponsList<T>(IMyTerminalBlock block, ICollection<MyGuiControlListbox.Item> listBoxContent,
            ICollection<MyGuiControlListbox.Item> listBoxSelectedItems, ICollection<MyGuiControlListbox.Item> focusedSelectedItems)
            where T : MyOffensiveWithWeaponsCombatComponent
        {
            List<MyTerminalBlock> blocks = block.Components.Get<T>().m_availableBlocks;
            blocks.SortNoAlloc((MyTerminalBlock x, MyTerminalBlock y) => String.Compare(x.DisplayNameText, y.DisplayNameText, StringComparison.InvariantCultureIgnoreCase));
            foreach (var availableBlock in blocks)
            {
                if (availableBlock is MyFunctionalBlock funBlock) 
                {
                    MyGuiControlListbox.Item item = new MyGuiControlListbox.Item(new StringBuilder().Append(MyStringId.GetOrCompute(funBlock.CustomName.ToString())), null, null, funBlock.EntityId);
                    listBoxContent.Add(item);
                }
            }
        }


        /// <summary>
        /// Calls RecacheWeapons first, so refreshing the list resolves placeholders and, on the
        /// server, drops invalid IDs. Only resolved entries are shown, sorted by display name, so
        /// IDs whose entity is missing do not appear.
        /// </summary>
        private static void SelectedWeaponsList<T>(IMyTerminalBlock block, ICollection<MyGuiControlListbox.Item> listBoxContent,
            ICollection<MyGuiControlListbox.Item> listBoxSelectedItems, ICollection<MyGuiControlListbox.Item> focusedSelectedItems) 
                where T : MyOffensiveWithWeaponsCombatComponent
        {
            var component = block.Components.Get<T>();
            var blocks = new List<MyTerminalBlock>();
            component.RecacheWeapons();
            foreach (var pair in component.m_boundedBlocks.KeysValues) 
            {
                if (pair.Value != null)
                    blocks.Add(pair.Value);
            }
            blocks.SortNoAlloc((MyTerminalBlock x, MyTerminalBlock y) => String.Compare(x.DisplayNameText, y.DisplayNameText, StringComparison.InvariantCultureIgnoreCase));
            foreach (var boundedBlock in blocks)
            {
                if (boundedBlock is MyFunctionalBlock funBlock)
                {
                    MyGuiControlListbox.Item item = new MyGuiControlListbox.Item(new StringBuilder().Append(MyStringId.GetOrCompute(funBlock.CustomName.ToString())), null, (string)null, funBlock.EntityId);
                    listBoxContent.Add(item);
                }
            }
        }

        /// <summary>
        /// Replaces the staged set with the list box's current selection, so only the latest pick
        /// is sent by the add button.
        /// </summary>
        private static void ChangeToolsToSelect<T>(IMyTerminalBlock block, List<MyGuiControlListbox.Item> list) where T : MyOffensiveWithWeaponsCombatComponent
        {
            var comp = block.Components.Get<T>();
            comp.m_selectedToolsToAdd.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                comp.m_selectedToolsToAdd.Add(list[i]);
            }
        }

        private static void ChangeToolsToUnselect<T>(IMyTerminalBlock block, List<MyGuiControlListbox.Item> list) where T : MyOffensiveWithWeaponsCombatComponent
        {
            var comp = block.Components.Get<T>();
            comp.m_selectedToolsToRemove.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                comp.m_selectedToolsToRemove.Add(list[i]);
            }
        }

        /// <summary>
        /// A looser visibility rule for subclass controls: the component only needs to be present
        /// and selected.
        /// </summary>
        protected static bool IsVisible<B, T>(B b) where B : MyTerminalBlock where T : MyOffensiveWithWeaponsCombatComponent
        {
            return b.Components.TryGet<T>(out var combatComp) && combatComp.IsSelected;
        }

        /// <summary>
        /// Runs on each machine when the synced list changes. Keys missing from the new list are
        /// collected first and then removed, so the key collection is not changed while it is
        /// enumerated. Every listed ID is then reset to null, including already-resolved ones, and
        /// re-resolved. Example: map {A, B} with new list [B, C] removes A, sets B and C to null,
        /// then RecacheWeapons fills whichever of them resolve and validate.
        /// </summary>
        void SelectedWeaponsOnValueChanged(SyncBase obj)
        {
            List<long> toUnbound = new List<long>();
            foreach (var cbound in m_boundedBlocks.Keys) 
            {
                if (!m_selectedWeapons.Value.Contains(cbound))
                    toUnbound.Add(cbound);
            }
            foreach (var item in toUnbound) 
            {
                m_boundedBlocks.Remove(item);
            }
            foreach (var item in m_selectedWeapons.Value) 
            {
                m_boundedBlocks[item] = null;
            }
            RecacheWeapons();
        }

        /// <summary>
        /// Only null entries are examined. A missing entity leaves the entry null for a later
        /// retry. An invalid block is removed, and a valid one is filled in. Changes are applied
        /// after enumeration. On the server the removed IDs go straight to WeaponUnselectionRequest
        /// as a local call, which rewrites the synced list; that write happens even when nothing
        /// was removed.
        /// </summary>
        void RecacheWeapons() 
        {
            var newWeapons = new List<Tuple<long, MyFunctionalBlock>>();
            var blocksToRemove = new List<long>();
            foreach (var boundedBlockKey in m_boundedBlocks.Keys)
            {
                if (m_boundedBlocks[boundedBlockKey] == null)
                {
                    var ent = MyEntities.GetEntityById(boundedBlockKey) as MyFunctionalBlock;
                    if (ent != null)
                    {
                        if (!ValidateBlock(ent))
                        {
                            blocksToRemove.Add(boundedBlockKey);
                        }
                        else
                        {
                            newWeapons.Add(new Tuple<long, MyFunctionalBlock>(boundedBlockKey, ent));
                        }
                    }
                }
            }
            foreach (var id in blocksToRemove) 
            {
                m_boundedBlocks.Remove(id);
            }
            foreach (var newWeapon in newWeapons) 
            {
                m_boundedBlocks[newWeapon.Item1] = newWeapon.Item2;
            }
            if (Sync.IsServer)
                WeaponUnselectionRequest(blocksToRemove);
            (Entity as MyTerminalBlock).SetDetailedInfoDirty();
        }

        /// <summary>
        /// Sends the request to the server, where the attributes on the target method check access
        /// and ownership.
        /// </summary>
        private void SyncWeaponUnselection(List<long> toSync)
        {
            MyMultiplayer.RaiseEvent(this, x => x.WeaponUnselectionRequest, toSync);
        }

        private void SyncWeaponSelection(List<long> toSync)
        {
            MyMultiplayer.RaiseEvent(this, x => x.WeaponSelectionRequest, toSync);
        }

        /// <summary>
        /// Executes only on the server. For each ID it first stops that weapon's shooting when this
        /// component is selected and active, then drops it from both the map and the working copy.
        /// Removing an ID that is not present changes nothing. The new list is then published, and
        /// the terminal is refreshed.
        /// </summary>
        [Reliable, Server(ValidationType.Access | ValidationType.Ownership), Broadcast]
        void WeaponUnselectionRequest(List<long> toSync) 
        {
            if (Sync.IsServer == false) return;
            List<long> newSync = m_selectedWeapons.Value != null ? new List<long>(m_selectedWeapons.Value) : new List<long>();
            foreach (var target in toSync) 
            {
                if (IsSelected && IsActive()) 
                {
                    var ent = MyEntities.GetEntityById(target) as IMyTerminalBlock;
                    if (ent != null) 
                    {
                        SetShooting.Invoke(ent, false, 0, Vector3D.Zero, Base6Directions.Direction.Forward);
                    }
                }
                m_boundedBlocks.Remove(target);
                newSync.Remove(target);
            }
            m_selectedWeapons.Value = newSync;
            (Entity as MyTerminalBlock).RaisePropertiesChanged();
            (Entity as MyTerminalBlock).SetDetailedInfoDirty();
        }

        /// <summary>
        /// Adds only IDs not already in the map that pass ValidateBlock; an unknown entity is null
        /// and fails. The live block goes straight into the map with no placeholder stage. A
        /// duplicate ID in the request is skipped the second time, because the first occurrence
        /// already added it to the map.
        /// </summary>
        [Reliable, Server(ValidationType.Access | ValidationType.Ownership), Broadcast]
        void WeaponSelectionRequest(List<long> toSync) 
        {
            if (Sync.IsServer == false) return;
            List<long> newSync = new List<long>(m_selectedWeapons.Value);
            foreach (var target in toSync) 
            {
                if (!m_boundedBlocks.ContainsKey(target)) 
                {
                    var ent = MyEntities.GetEntityById(target) as MyTerminalBlock;
                    if (!Sync.IsServer || ValidateBlock(ent)) 
                    {
                        m_boundedBlocks.Add(target, ent);
                        newSync.Add(target);
                    }
                }
            }
            m_selectedWeapons.Value = newSync;
            (Entity as MyTerminalBlock).RaisePropertiesChanged();
            (Entity as MyTerminalBlock).SetDetailedInfoDirty();
        }

        /// <summary>
        /// Rejects a null block, and rejects every block when the BlockValidation delegate is
        /// unset.
        /// </summary>
        private bool ValidateBlock(MyTerminalBlock block)
        {
            if (block == null) return false;
            if (BlockValidation == null) return false;
            return BlockValidation.Invoke(block);
        }

        /// <summary>
        /// Sends only staged IDs that are currently map keys, in a single request. The staged list
        /// is kept after sending.
        /// </summary>
        private static void SendWeaponUnselectionPressed<T>(IMyTerminalBlock block) where T : MyOffensiveWithWeaponsCombatComponent
        {
            var component = block.Components.Get<T>();
            var toRemove = new List<long>();
            foreach (var item in component.m_selectedToolsToRemove)
            {
                long entityId = (long)item.UserData;
                if (component.m_boundedBlocks.ContainsKey(entityId))
                {
                    toRemove.Add(entityId);
                }
            }
            if (toRemove.Count > 0)
                component.SyncWeaponUnselection(toRemove);
            (block as MyTerminalBlock).RaisePropertiesChanged();
        }

        /// <summary>
        /// Sends only staged IDs that are not yet map keys, in a single request. The staged list is
        /// kept after sending.
        /// </summary>
        private static void SendWeaponSelectionPressed<T>(IMyTerminalBlock block) where T : MyOffensiveWithWeaponsCombatComponent
        {
            var component = block.Components.Get<T>();
            var toAdd = new List<long>();
            foreach (var item in component.m_selectedToolsToAdd)
            {
                long entityId = (long)item.UserData;
                if (!component.m_boundedBlocks.ContainsKey(entityId))
                {
                    toAdd.Add(entityId);
                }
            }
            if (toAdd.Count > 0)
                component.SyncWeaponSelection(toAdd);
            (block as MyTerminalBlock).RaisePropertiesChanged();
        }

        /// <summary>
        /// The map is cleared while its OnRemoved handler is still attached. Only then are the map,
        /// sync and grid-copy handlers removed. The connection hook is removed under the same
        /// condition used when it was added.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            m_boundedBlocks.Clear();
            m_boundedBlocks.OnAdded -= OnBoundedBlocksAdded;
            m_boundedBlocks.OnRemoved -= OnBoundedBlockRemoved;
            m_selectedWeapons.ValueChanged -= SelectedWeaponsOnValueChanged;
            AiBlockSystem.OnGridCopy -= OnGridCopy;

            if (Grid != null) 
            {
                if (Grid.IsPreview == false 
                    && Grid.Physics != null)
                {
                    Grid.OnConnectionChangeCompleted -= OnConnectionChangeCompleted;
                }
            }
            base.OnBeforeRemovedFromContainer();
        }

        /// <summary>
        /// Moves the hooks from the old grid to the current one. Unhooking the old grid's
        /// connection event unconditionally is harmless even if it was never hooked, because
        /// removing an absent C# event handler does nothing.
        /// </summary>
        public override void OnCubeGridChanged(MyCubeGrid oldGrid)
        {
            base.OnCubeGridChanged(oldGrid);
            oldGrid.OnConnectionChangeCompleted -= OnConnectionChangeCompleted;
            oldGrid.GridSystems.AiBlockSystem.OnGridCopy -= OnGridCopy;
            if (Grid != null) 
            {
                if (Grid.IsPreview == false 
                    && Grid.Physics != null)
                {
                    Grid.OnConnectionChangeCompleted += OnConnectionChangeCompleted;
                }
            }
            AiBlockSystem.OnGridCopy += OnGridCopy;
        }

        /// <summary>
        /// Considers selected IDs that resolve to non-turret guns. The reference direction is the
        /// supplied forward, or else the first such gun's forward, which then measures 0 degrees
        /// and falls inside the cone. Mixed ammo is flagged when any gun's current ammo Id differs
        /// from the first gun's.
        /// </summary>
        protected void GetInfoForCustomInfo(Vector3D? forward, out bool foundWeapon, out string notUsedWeaponName, out bool differentAmmoDefinitions, out string usedWeaponName, out bool hasOtherFacings)
        {
            foundWeapon = false;
            notUsedWeaponName = null;
            usedWeaponName = null;
            differentAmmoDefinitions = false;

            MyAmmoDefinition ammoDefinition = null;
            int unusedWeaponNameCounter = 0;
            int usedCounter = 0;

            foreach (var weaponId in m_selectedWeapons.Value)
            {
                var weapon = MyEntities.GetEntityById(weaponId) as MyCubeBlock;
                var gun = weapon as IMyGunObject<MyGunBase>;
                if (gun != null
                        && gun is not MyLargeTurretBase)
                {
                    if (foundWeapon == false)
                    {
                        if (forward == null)
                        {
                            forward = weapon.WorldMatrix.Forward;
                        }
                        foundWeapon = true;
                    }

                    if (ammoDefinition == null)
                    {
                        ammoDefinition = gun.GunBase.CurrentAmmoDefinition;
                    }
                    else if (ammoDefinition.Id != gun.GunBase.CurrentAmmoDefinition.Id)
                    {
                        differentAmmoDefinitions = true;
                    }

                    usedCounter++;
                    // usedCounter counts every gun considered; unusedWeaponNameCounter counts
                    // those within GetAngleAllowedToShoot degrees. Example: three guns, a limit of
                    // 10 and one gun 30 degrees off gives 2 against 3, so hasOtherFacings is true
                    // and notUsedWeaponName is that gun's name. With no guns, both counters are 0
                    // and hasOtherFacings is false.
                    if (MathHelperD.ToDegrees(Vector3D.Angle(weapon.WorldMatrix.Forward, forward.Value)) < GetAngleAllowedToShoot())
                    {
                        unusedWeaponNameCounter++;
                        if (usedWeaponName == null)
                            usedWeaponName = weapon.DisplayNameText;
                    }
                    else if (notUsedWeaponName == null)
                    {
                        notUsedWeaponName = weapon.DisplayNameText;
                    }
                }
            }

            hasOtherFacings = !(unusedWeaponNameCounter == usedCounter);
        }


        /// <summary>
        /// Precedence: the not-facing-forward error, then the multiple-ammo warning, then the
        /// nominal status naming the first in-cone gun. Nothing is appended when the component is
        /// not selected or no gun was found.
        /// </summary>
        public override void AppendCustomInfo(StringBuilder sb)
        {
            base.AppendCustomInfo(sb);

            if (IsSelected == false)
                return;

            GetInfoForCustomInfo(null, out bool foundWeapon, out string notUsedWeaponName, out bool differentAmmoDefinitions, out string usedWeaponName, out bool hasOtherFacings);

            if (string.IsNullOrEmpty(notUsedWeaponName) == false)
            {
                var diagnosticMessage = string.Format(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_ErrorNotFacingForward), notUsedWeaponName);
                if (string.IsNullOrEmpty(diagnosticMessage) == false)
                {
                    sb.Append(diagnosticMessage);
                }
            }
            else if (differentAmmoDefinitions)
            {
                sb.Append(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_WarningMultipleAmmo));
            }
            else if (foundWeapon)
            {
                var diagnosticMessage = string.Format(MyTexts.GetString(MySpaceTexts.OffensiveCombatBlock_Status_Nominal), usedWeaponName);
                sb.Append(diagnosticMessage);
            }

        }

        /// <summary>
        /// Replacing these delegates changes behaviour for every call site in this class, including
        /// GetPredictedPosition and ValidateBlock.
        /// </summary>
        public Func<IMyTerminalBlock, bool> BlockValidation { get => m_blockValidation; set => m_blockValidation = value; }
        public Action<IMyTerminalBlock, bool, double, Vector3D?, Base6Directions.Direction> SetShooting { get => m_setShooting; set => m_setShooting = value; }
        public Func<IMyEntity, IMyAttackPatternComponent, double, Vector3D> GetPredictedLookAt { get => m_getPredictedLookAt; set => m_getPredictedLookAt = value; }
        public Action<IMyCubeGrid, MyObjectBuilder_CubeGrid, IMyAttackPatternComponent> ClearBlocksShootingState { get => m_clearBlocksShootingState; set => m_clearBlocksShootingState = value; }

        /// <summary>
        /// Does nothing unless the block is a MyUserControllableGun that is also a MyGunBase gun
        /// object. Otherwise it fires only when shooting is allowed, a target exists, the active
        /// movement block has a look vector, the target is within MaxTrajectory, and both the
        /// look-to-target and look-to-gun-forward angles are within the limit. Example: a 5-degree
        /// limit, a target 3 degrees off the look vector and a gun aligned with it fire; the same
        /// gun turned 10 degrees away does not.
        /// </summary>
        void SetShootingImplementation(IMyCubeBlock gunBlock2, bool canShoot, double distanceToTargetSq, Vector3D? target, Base6Directions.Direction shootDirection)
        {
            var gunBlock = gunBlock2 as MyUserControllableGun;
            var weapon = gunBlock as IMyGunObject<MyGunBase>;
            if (weapon == null)
            {
                return;
            }
            var shouldShoot = false;
            var movementBlock = (MyFlightMovementBlock)AiBlockSystem.GetActiveAiComponent(MyAiBlockType.MovementBlock)?.Entity;
            if (canShoot && target != null && movementBlock != null)
            {
                float maximumTrajectory = weapon.GunBase.CurrentAmmoDefinition.MaxTrajectory;
                if (maximumTrajectory * maximumTrajectory > distanceToTargetSq)
                {
                    var forwardVector = movementBlock.GetCurrentLookVector;
                    if (forwardVector != null)
                    {
                        Vector3D normalized = forwardVector.Value.Normalized();
                        Vector3D toTarget = target.Value - movementBlock.Entity.WorldMatrix.Translation;
                        shouldShoot = Math.Abs(MathHelperD.ToDegrees(Math.Acos(normalized.Dot(toTarget.Normalized())))) <= GetAngleAllowedToShoot();
                        if (shouldShoot)
                        {
                            shouldShoot = Math.Abs(MathHelperD.ToDegrees(Math.Acos(normalized.Dot(gunBlock.WorldMatrix.Forward.Normalized())))) <= GetAngleAllowedToShoot();
                        }
                    }
                }
            }
            gunBlock.SetShooting(shouldShoot);
        }

        /// <summary>
        /// Appends to the caller's list without clearing it; a null list is ignored.
        /// </summary>
        public void GetSelectedWeapons(List<long> blockEntityIds) 
        {
            if (blockEntityIds != null)
                blockEntityIds.AddRange(m_selectedWeapons.Value);
        }

        /// <summary>
        /// A null argument clears the selection by writing an empty list.
        /// </summary>
        public void SetSelectedWeapons(List<long> blockEntityIds) 
        {
            if (blockEntityIds == null)
                blockEntityIds = new List<long>();
            m_selectedWeapons.Value = blockEntityIds;
        }

        public bool IsWeaponSelected(long blockEntityId) 
        {
            return m_selectedWeapons.Value.Contains(blockEntityId);
        }

        /// <summary>
        /// Turns off precise rotation, removes the look-at interceptor, and stops every selected
        /// weapon before the base clears its own settings.
        /// </summary>
        protected override void ClearAiBlockSettingsInternal(bool isFlightMovementClear)
        {
            AiBlockSystem.SetPreciseRotation(false);
            AiBlockSystem.SetCustomLookAtInterceptor(null);

            SetWeaponsShooting(false, 0, Vector3D.Zero);

            base.ClearAiBlockSettingsInternal(isFlightMovementClear);
        }
    }
}
