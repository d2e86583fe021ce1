// Engine stand-in: a grid of blocks; it makes its blocks from its builder and saves them back. It has its systems (see MyCubeGridSystems);
// offline grids do not split and none becomes a preview.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Network;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid : MyEntity, IMyCubeGrid
    {
        private readonly HashSet<MySlimBlock> m_cubeBlocks = new HashSet<MySlimBlock>();

        public MyCubeSize GridSizeEnum { get; set; }

        public float GridSize => Sandbox.Definitions.MyDefinitionManager.Static.GetCubeSize(GridSizeEnum);

        private bool m_isStatic;

        public bool IsStatic
        {
            get => m_isStatic;
            set
            {
                if (m_isStatic == value)
                    return;
                m_isStatic = value;
                OnIsStaticChanged?.Invoke(this, value);
            }
        }

        public HashSet<MySlimBlock> CubeBlocks => m_cubeBlocks;

        public int BlocksCount => m_cubeBlocks.Count;

        public MyCubeGridSystems GridSystems { get; } = new MyCubeGridSystems();

        public bool BeingCreatedInSplit { get; set; }

        public event Action<bool> IsPreviewChanged;

        public IEnumerable<MyCubeBlock> GetFatBlocks() => m_cubeBlocks.Where(block => block.FatBlock != null).Select(block => block.FatBlock).ToList();

        public HashSet<MySlimBlock> GetBlocks() => m_cubeBlocks;

        public override void Init(MyObjectBuilder_EntityBase objectBuilder)
        {
            base.Init(objectBuilder);
            var builder = (MyObjectBuilder_CubeGrid)objectBuilder;
            DisplayName = builder.DisplayName;
            GridSizeEnum = builder.GridSizeEnum;
            IsStatic = builder.IsStatic;
            IsNpcSpawnedGrid = builder.IsNpcSpawnedGrid;
            foreach (MyObjectBuilder_CubeBlock blockBuilder in builder.CubeBlocks)
                AddBlock(blockBuilder);
        }

        /// <summary>Makes a block from its builder (by its MyCubeBlockType) and places it at its Min; a running grid announces it.</summary>
        public MySlimBlock AddBlock(MyObjectBuilder_CubeBlock blockBuilder)
        {
            var slim = new MySlimBlock { CubeGrid = this, Position = blockBuilder.Min, Min = blockBuilder.Min, Max = blockBuilder.Min, BuiltBy = blockBuilder.BuiltBy,
                HasDeformation = blockBuilder.DeformationRatio > 0f };
            MyCubeBlock block = MyCubeBlockFactory.CreateCubeBlock(blockBuilder);
            block.SlimBlock = slim;
            slim.FatBlock = block;
            // As in the engine, a block's definition is known before it inits.
            block.BlockDefinition = Sandbox.Definitions.MyDefinitionManager.Static.GetCubeBlockDefinition(new MyDefinitionId(blockBuilder.TypeId, blockBuilder.SubtypeId));
            block.Init(blockBuilder, this);
            slim.ComponentStack.BuildRatio = blockBuilder.BuildPercent;
            if (blockBuilder.IntegrityPercent != slim.ComponentStack.IntegrityRatio)
                slim.ComponentStack.IntegrityRatio = blockBuilder.IntegrityPercent;
            block.Parent = this;
            m_cubeBlocks.Add(slim);
            var half = new Vector3(0.5f, 0.5f, 0.5f);
            PositionComp.LocalAABB = PositionComp.LocalAABB.Include(new BoundingBox((new Vector3(slim.Min.X, slim.Min.Y, slim.Min.Z) - half) * GridSize,
                (new Vector3(slim.Max.X, slim.Max.Y, slim.Max.Z) + half) * GridSize));
            MyEntities.Add(block, InScene);
            UpdateOwnership();
            if (InScene)
            {
                OnBlockAdded?.Invoke(slim);
                m_blockAdded?.Invoke(slim);
            }
            return slim;
        }

        /// <summary>A block leaves the grid and closes (as grinding it away does); the grid announces it.</summary>
        public void RemoveBlock(MySlimBlock block)
        {
            if (!m_cubeBlocks.Remove(block))
                return;
            block.FatBlock?.Close();
            UpdateOwnership();
            OnBlockRemoved?.Invoke(block);
            m_blockRemoved?.Invoke(block);
        }

        /// <summary>The identities owning blocks of the grid (small owners), and those owning the most of them (big owners).</summary>
        internal void UpdateOwnership()
        {
            var owners = m_cubeBlocks.Where(block => block.FatBlock != null && block.FatBlock.OwnerId != 0).GroupBy(block => block.FatBlock.OwnerId).ToList();
            SmallOwners.Clear();
            SmallOwners.AddRange(owners.Select(owner => owner.Key));
            BigOwners.Clear();
            BigOwners.AddRange(owners.Where(owner => owner.Count() == owners.Max(o => o.Count())).Select(owner => owner.Key));
            OnBlockOwnershipChanged?.Invoke(this);
        }

        internal void RaiseBlockDamaged(MySlimBlock block, float damage, MyHitInfo? hitInfo, long attackerId) => OnGridBlockDamaged?.Invoke(block, damage, hitInfo, attackerId);

        public override MyObjectBuilder_EntityBase GetObjectBuilder(bool copy = false)
        {
            var builder = (MyObjectBuilder_CubeGrid)base.GetObjectBuilder(copy);
            builder.DisplayName = DisplayName;
            builder.GridSizeEnum = GridSizeEnum;
            builder.IsStatic = IsStatic;
            builder.IsNpcSpawnedGrid = IsNpcSpawnedGrid;
            foreach (MySlimBlock block in m_cubeBlocks)
            {
                if (block.FatBlock != null)
                    builder.CubeBlocks.Add(block.FatBlock.GetObjectBuilderCubeBlock(copy));
            }
            return builder;
        }

        public override void OnAddedToScene(object source)
        {
            base.OnAddedToScene(source);
            foreach (MyCubeBlock block in GetFatBlocks())
            {
                if (!block.InScene)
                    block.OnAddedToScene(source);
            }
        }

        protected override void Closing()
        {
            foreach (MySlimBlock block in m_cubeBlocks.ToList())
                block.FatBlock?.Close();
            base.Closing();
        }

        public Vector3D GridIntegerToWorld(Vector3I gridCoords) =>
            Vector3D.Transform(new Vector3D(gridCoords.X, gridCoords.Y, gridCoords.Z) * GridSize, WorldMatrix);

        // Whether a grid is shaded from the sun, and its occupied cockpits (a world or a test sets them); its blocks of a type.
        public bool IsSolarOccluded { get; set; }

        public HashSet<MyCockpit> OccupiedBlocks { get; } = new HashSet<MyCockpit>();

        public IEnumerable<T> GetFatBlocks<T>() where T : MyCubeBlock => GetFatBlocks().OfType<T>().ToList();

        // The grid a line hits first; there is no physics to cast against here, so none is hit.
        public static bool GetLineIntersection(ref LineD line, out MyCubeGrid grid, out Vector3I? position, out double? distanceSquared)
        {
            grid = null;
            position = null;
            distanceSquared = null;
            return false;
        }

        // What NPC grid claims and encounters follow on a grid: its NPC mark (saved with it), owners and events.
        public bool IsNpcSpawnedGrid { get; set; }

        public List<long> SmallOwners { get; } = new List<long>();

        public event Action<IMyCubeGrid, bool> OnIsStaticChanged;

        public event Action<MyCubeGrid> OnBlockOwnershipChanged;

        public event Action<MyCubeGrid, MyCubeGrid> OnGridSplit;

        public event Action<MyCubeGrid, MyCubeGrid> OnGridMerge;

        public event Action<IMySlimBlock, float, MyHitInfo?, long> OnGridBlockDamaged;

        public event Action<MyCubeGrid> OnDynamicNPCGridOrSubgridShooting;

        public void RemoveNPCBlocks()
        {
        }

        [Event, Reliable, Broadcast]
        public void UpdateTimeOnClients(int remainingSeconds)
        {
        }

        // A grid's speed and natural gravity (set by a world or a test, the gravity also as the grid moves; each change raised), its owners, links and block events; a grid is its own
        // logical group.
        private float m_speed;
        private Vector3 m_naturalGravity;

        public float Speed
        {
            get => m_speed;
            set
            {
                m_speed = value;
                SpeedChanged?.Invoke(this);
            }
        }

        public Vector3 NaturalGravity
        {
            get => m_naturalGravity;
            set
            {
                m_naturalGravity = value;
                OnNaturalGravityChanged?.Invoke(this);
            }
        }

        public List<long> BigOwners { get; } = new List<long>();

        public bool IsBlockTrasferInProgress { get; set; }

        public bool HasMechanicalBlocksWaitingOnAttachUpdate { get; set; }

        public event Action<IMyCubeGrid> SpeedChanged;

        public event Action<IMyCubeGrid> OnNaturalGravityChanged;

        public event Action<MySlimBlock> OnBlockAdded;

        public event Action<MySlimBlock> OnBlockRemoved;

        public event Action<MyCubeGrid, GridLinkTypeEnum> OnConnectionChanged;

        private Action<IMySlimBlock> m_blockAdded, m_blockRemoved;

        event Action<IMySlimBlock> IMyCubeGrid.OnBlockAdded { add => m_blockAdded += value; remove => m_blockAdded -= value; }

        event Action<IMySlimBlock> IMyCubeGrid.OnBlockRemoved { add => m_blockRemoved += value; remove => m_blockRemoved -= value; }

        public bool IsInSameLogicalGroupAs(IMyCubeGrid other) => other == this;

        public List<MyCubeGrid> GetConnectedGrids(GridLinkTypeEnum type, List<MyCubeGrid> output = null) => new List<MyCubeGrid> { this };

        // A grid's cells in world space and its index of blocks.
        public MyCubeGrid()
        {
            Components.Add(new MyBlocksPruningStructureComponent());
            GridSystems.ResourceDistributor.PoweredChanged = powered => GridSystems.OnPoweredChanged(this, powered);
            PositionComp.LocalAABB = BoundingBox.CreateInvalid();
            // The blocks follow when the grid moves, and its natural gravity is the planets' pull where it now is.
            PositionComp.OnPositionChanged += _ =>
            {
                foreach (MyCubeBlock block in GetFatBlocks())
                    block.UpdateWorldMatrix();
                Vector3 gravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(PositionComp.GetPosition());
                if (gravity != m_naturalGravity)
                    NaturalGravity = gravity;
            };
        }

        public Vector3I WorldToGridInteger(Vector3D coords)
        {
            Vector3D local = Vector3D.Transform(coords, MatrixD.Invert(WorldMatrix)) / GridSize;
            return new Vector3I((int)System.Math.Round(local.X), (int)System.Math.Round(local.Y), (int)System.Math.Round(local.Z));
        }

        public MySlimBlock GetCubeBlock(Vector3I position) => CubeBlocks.FirstOrDefault(block => block.Position.Equals(position));

        public bool CubeExists(Vector3I position) => GetCubeBlock(position) != null;

        /// <summary>The first cell along the line, from its start, that holds a block (null if none).</summary>
        public Vector3I? RayCastBlocks(Vector3D worldStart, Vector3D worldEnd)
        {
            var cells = new List<Vector3I>();
            RayCastCells(worldStart, worldEnd, cells);
            return cells.Where(CubeExists).Select(cell => (Vector3I?)cell).FirstOrDefault();
        }

        public float CalculateTotalIntegrity() => m_cubeBlocks.Sum(block => block.ComponentStack.IntegrityRatio * block.MaxIntegrity);

        /// <summary>
        /// The cells of the grid's extent (the box of its blocks' cells) that the line passes through, in order from its start: the line is
        /// clipped to the extent and walked from cell to cell across the faces it crosses.
        /// </summary>
        public void RayCastCells(Vector3D worldStart, Vector3D worldEnd, System.Collections.Generic.List<Vector3I> outHitPositions)
        {
            // In cell units a cell spans its index ± 0.5.
            MatrixD toGrid = PositionComp.WorldMatrixNormalizedInv;
            Vector3D from = Vector3D.Transform(worldStart, toGrid) / GridSize, to = Vector3D.Transform(worldEnd, toGrid) / GridSize;
            var extent = new BoundingBoxD((Vector3D)PositionComp.LocalAABB.Min / GridSize, (Vector3D)PositionComp.LocalAABB.Max / GridSize);
            var line = new LineD(from, to);
            var back = new LineD(to, from);
            if (BlocksCount == 0 || !extent.Intersects(ref line, out double enter) || !extent.Intersects(ref back, out double exit))
                return;
            double length = (to - from).Length();
            Vector3D direction = length > 0 ? (to - from) / length : Vector3D.Zero, start = from + direction * enter, end = to - direction * exit;
            double[] position = { start.X, start.Y, start.Z }, ends = { end.X, end.Y, end.Z }, dir = { direction.X, direction.Y, direction.Z };
            double[] min = { extent.Min.X, extent.Min.Y, extent.Min.Z }, max = { extent.Max.X, extent.Max.Y, extent.Max.Z };
            double[] next = new double[3], delta = new double[3];
            Vector3I cell = default, last = default, step = default;
            for (int i = 0; i < 3; i++)
            {
                int low = (int)System.Math.Round(min[i] + 0.5), high = (int)System.Math.Round(max[i] - 0.5);
                cell[i] = System.Math.Clamp((int)System.Math.Round(position[i]), low, high);
                last[i] = System.Math.Clamp((int)System.Math.Round(ends[i]), low, high);
                step[i] = System.Math.Sign(dir[i]);
                // How far along the line it leaves the cell on this axis, and how far it goes through a whole cell.
                next[i] = step[i] != 0 ? (cell[i] + step[i] * 0.5 - position[i]) / dir[i] : double.PositiveInfinity;
                delta[i] = step[i] != 0 ? 1 / System.Math.Abs(dir[i]) : double.PositiveInfinity;
            }
            outHitPositions.Add(cell);
            for (int steps = System.Math.Abs(last.X - cell.X) + System.Math.Abs(last.Y - cell.Y) + System.Math.Abs(last.Z - cell.Z); steps > 0; steps--)
            {
                // The face crossed next is that of the nearest boundary, on an axis where the last cell is not yet reached.
                int axis = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (cell[i] != last[i] && (axis < 0 || next[i] < next[axis]))
                        axis = i;
                }
                cell[axis] += step[axis];
                next[axis] += delta[axis];
                outHitPositions.Add(cell);
            }
        }

        // Removing a block's deformation, and leaving the grid's seats (no one sits in them offline).
        public void ResetBlockSkeleton(MySlimBlock block, bool updateSync = false) => block.HasDeformation = false;

        public void DismountAllCockpits() { }
    }
}
