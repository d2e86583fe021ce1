// Engine stand-in: a grid of blocks; it makes its blocks from its builder and saves them back. It has its systems (see MyCubeGridSystems);
// offline grids do not split and none becomes a preview.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid : MyEntity
    {
        private readonly HashSet<MySlimBlock> m_cubeBlocks = new HashSet<MySlimBlock>();

        public MyCubeSize GridSizeEnum { get; set; }

        public float GridSize => Sandbox.Definitions.MyDefinitionManager.Static.GetCubeSize(GridSizeEnum);

        public bool IsStatic { get; set; }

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
            foreach (MyObjectBuilder_CubeBlock blockBuilder in builder.CubeBlocks)
                AddBlock(blockBuilder);
        }

        /// <summary>Makes a block from its builder (by its MyCubeBlockType) and places it at its Min.</summary>
        public MySlimBlock AddBlock(MyObjectBuilder_CubeBlock blockBuilder)
        {
            var slim = new MySlimBlock { CubeGrid = this, Position = blockBuilder.Min, Min = blockBuilder.Min, Max = blockBuilder.Min };
            MyCubeBlock block = MyCubeBlockFactory.CreateCubeBlock(blockBuilder);
            block.SlimBlock = slim;
            slim.FatBlock = block;
            // As in the engine, a block's definition is known before it inits.
            block.BlockDefinition = Sandbox.Definitions.MyDefinitionManager.Static.GetCubeBlockDefinition(new MyDefinitionId(blockBuilder.TypeId, blockBuilder.SubtypeId));
            block.Init(blockBuilder, this);
            block.Parent = this;
            m_cubeBlocks.Add(slim);
            MyEntities.Add(block, InScene);
            return slim;
        }

        public override MyObjectBuilder_EntityBase GetObjectBuilder(bool copy = false)
        {
            var builder = (MyObjectBuilder_CubeGrid)base.GetObjectBuilder(copy);
            builder.DisplayName = DisplayName;
            builder.GridSizeEnum = GridSizeEnum;
            builder.IsStatic = IsStatic;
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
    }
}
