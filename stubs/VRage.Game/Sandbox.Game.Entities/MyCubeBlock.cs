// Engine stand-in: a block of a grid that is an entity of its own (a "fat" block).
using System;
using Sandbox.Definitions;
using Sandbox.Game.Components;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_CubeBlock))]
    public partial class MyCubeBlock : MyEntity, VRage.Game.ModAPI.Ingame.IMyCubeBlock, IMyCubeBlock
    {
        private MyCubeGrid m_cubeGrid;

        /// <summary>The block's grid; while it is being made, that of its slim block.</summary>
        public MyCubeGrid CubeGrid { get => m_cubeGrid ?? SlimBlock?.CubeGrid; private set => m_cubeGrid = value; }

        public MySlimBlock SlimBlock { get; internal set; }

        public MyCubeBlockDefinition BlockDefinition { get; internal set; }

        public Vector3I Position => SlimBlock?.Position ?? Vector3I.Zero;

        private long m_ownerId;

        /// <summary>The block's owner (kept by its ID module where it can be owned); a change (a player transfers or takes the block) reaches the block, its terminal and its grid's owners.</summary>
        public long OwnerId
        {
            get => m_ownerId;
            set
            {
                if (m_ownerId == value)
                    return;
                m_ownerId = value;
                if (IDModule != null)
                    IDModule.Owner = value;
                OnOwnershipChanged();
                CubeGrid?.UpdateOwnership();
            }
        }

        public bool IsFunctional => SlimBlock?.ComponentStack.IsFunctional ?? true;

        public bool IsWorking { get; private set; }

        public virtual void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            SetBuilderType(builder);
            CubeGrid = cubeGrid;
            Orientation = new MyBlockOrientation(builder.BlockOrientation.Forward, builder.BlockOrientation.Up);
            UpdateWorldMatrix();
            BlockDefinition = MyDefinitionManager.Static.GetCubeBlockDefinition(new MyDefinitionId(builder.TypeId, builder.SubtypeId))
                ?? new MyCubeBlockDefinition { Id = new MyDefinitionId(builder.TypeId, builder.SubtypeId) };
            EntityId = builder.EntityId != 0 ? MyEntityIdentifier.MarkIdUsed(builder.EntityId) : MyEntityIdentifier.AllocateId();
            Name = builder.Name;
            m_ownerId = builder.Owner;
            // A block that can be owned (a terminal block) keeps its owner and share mode in its ID module.
            IDModule = this is Sandbox.Game.Entities.Cube.MyTerminalBlock ? new MyIDModule { Owner = builder.Owner, ShareMode = builder.ShareMode } : null;
            Components.InitComponents(BlockDefinition.Id);
            Components.Deserialize(builder.ComponentContainer);
            // As the engine's entity does, its game logic inits with it (a block's builder is not an entity's, so none is passed).
            foreach (VRage.Game.Entities.MyEntityGameLogic logic in System.Linq.Enumerable.OfType<VRage.Game.Entities.MyEntityGameLogic>(Components.GetComponents()))
                logic.Init((VRage.Game.MyObjectBuilder_EntityBase)null);
            UpdateIsWorking();
        }

        public virtual MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            var builder = (MyObjectBuilder_CubeBlock)MyObjectBuilderSerializer.CreateNewObject(BuilderType ?? typeof(MyObjectBuilder_CubeBlock));
            builder.SubtypeName = BlockDefinition?.Id.SubtypeName;
            builder.EntityId = EntityId;
            builder.Name = Name;
            builder.Owner = OwnerId;
            builder.BuiltBy = SlimBlock?.BuiltBy ?? 0;
            builder.ShareMode = IDModule?.ShareMode ?? MyOwnershipShareModeEnum.None;
            builder.IntegrityPercent = SlimBlock?.ComponentStack.IntegrityRatio ?? 1f;
            builder.BuildPercent = SlimBlock?.ComponentStack.BuildRatio ?? 1f;
            builder.DeformationRatio = SlimBlock?.HasDeformation == true ? 1f : 0f;
            builder.Min = SlimBlock?.Min ?? default;
            builder.BlockOrientation = new SerializableBlockOrientation(Orientation.Forward, Orientation.Up);
            builder.ComponentContainer = Components.Serialize(copy);
            return builder;
        }

        protected virtual bool CheckIsWorking() => IsFunctional;

        public void UpdateIsWorking()
        {
            bool working = CheckIsWorking();
            if (working == IsWorking)
                return;
            IsWorking = working;
            IsWorkingChanged?.Invoke(this);
        }

        public event System.Action<MyCubeBlock> IsWorkingChanged;

        public virtual void OnCubeGridChanged(MyCubeGrid oldGrid) { }

        // A block's hooks when the grid's systems take it in and let it go, and its orientation in the grid.
        public MyBlockOrientation Orientation { get; set; } = new MyBlockOrientation(Base6Directions.Direction.Forward, Base6Directions.Direction.Up);

        /// <summary>The block stands turned by its orientation at its cell (times the grid size), in its grid's world matrix.</summary>
        internal void UpdateWorldMatrix()
        {
            if (CubeGrid == null)
                return;
            PositionComp.LocalMatrix = MatrixD.CreateWorld(new Vector3D(Position.X, Position.Y, Position.Z) * CubeGrid.GridSize,
                Base6Directions.GetVector(Orientation.Forward), Base6Directions.GetVector(Orientation.Up));
            WorldMatrix = PositionComp.LocalMatrix * CubeGrid.WorldMatrix;
        }

        protected virtual void OnOwnershipChanged() { }

        public virtual void OnRegisteredToGridSystems() { }

        public virtual void OnUnregisteredFromGridSystems() { }

        // How a user stands to a block's owner (owner, shared with the user by the block's share mode, no owner, else as the two identities stand), and a block as scripts see it.
        public MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId, MyRelationsBetweenPlayerAndBlock defaultNoUser)
        {
            if (identityId == 0)
                return defaultNoUser;
            if (OwnerId == 0)
                return MyRelationsBetweenPlayerAndBlock.NoOwnership;
            return MyIDModule.GetRelationPlayerBlock(OwnerId, identityId, IDModule?.ShareMode ?? MyOwnershipShareModeEnum.None,
                MyRelationsBetweenPlayerAndBlock.Enemies, MyRelationsBetweenFactions.Enemies);
        }

        // The mod interface of a block (its grid and its grid changes), its ownership, power sink and emissive states (nothing is drawn offline).
        public bool IsMovedBySplit { get; set; }

        public MyIDModule IDModule { get; set; }

        public event Action<IMyCubeGrid> CubeGridChanged;

        public MyResourceSinkComponent ResourceSink { get; set; }

        public virtual void CheckEmissiveState(bool force = false) { }

        public bool SetEmissiveState(VRage.Utils.MyStringHash state, uint renderObjectId, string namedPart = null) => false;

        IMyCubeGrid IMyCubeBlock.CubeGrid => CubeGrid;

        /// <summary>An identity owns the block (as anyone does a block without owner), shares it as a member of the owner's faction, or is its enemy.</summary>
        public MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId) =>
            OwnerId == 0 || OwnerId == identityId ? MyRelationsBetweenPlayerAndBlock.Owner : GetUserRelationToOwner(identityId, MyRelationsBetweenPlayerAndBlock.Enemies);

        // A block's place in its grid, as its mod interface gives it.
        IMySlimBlock IMyCubeBlock.SlimBlock => SlimBlock;

        // A block's events when its model changes, its updates are turned off and it joins its grid's systems.
        public event Action<MyCubeBlock> OnBlockModelChange;

        public event Action<MyCubeBlock> OnBlockDisableUpdates;

        public event Action<MyCubeBlock> OnBlockRegisteredToGridSystems;

        // A block's use objects (of its model's detectors) and whether its skin was set up by a component.
        public MyUseObjectsComponent UseObjectsComponent { get; set; }

        public bool InitSkinUpdateHandled { get; set; }

        // How a block's subparts follow its rotation, and its skin (nothing is drawn offline).
        public bool PropagateSubpartRotationThroughHieerarchy { get; set; }

        public void UpdateSkin(bool force = false) { }
    }
}
