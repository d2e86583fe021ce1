// Engine stand-in: a block of a grid that is an entity of its own (a "fat" block).
using Sandbox.Definitions;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.Game.Entity;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_CubeBlock))]
    public partial class MyCubeBlock : MyEntity
    {
        private MyCubeGrid m_cubeGrid;

        /// <summary>The block's grid; while it is being made, that of its slim block.</summary>
        public MyCubeGrid CubeGrid { get => m_cubeGrid ?? SlimBlock?.CubeGrid; private set => m_cubeGrid = value; }

        public MySlimBlock SlimBlock { get; internal set; }

        public MyCubeBlockDefinition BlockDefinition { get; internal set; }

        public Vector3I Position => SlimBlock?.Position ?? Vector3I.Zero;

        public long OwnerId { get; set; }

        public bool IsFunctional => SlimBlock?.ComponentStack.IsFunctional ?? true;

        public bool IsWorking { get; private set; }

        public virtual void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            SetBuilderType(builder);
            CubeGrid = cubeGrid;
            BlockDefinition = MyDefinitionManager.Static.GetCubeBlockDefinition(new MyDefinitionId(builder.TypeId, builder.SubtypeId))
                ?? new MyCubeBlockDefinition { Id = new MyDefinitionId(builder.TypeId, builder.SubtypeId) };
            EntityId = builder.EntityId != 0 ? builder.EntityId : MyEntityIdentifier.AllocateId();
            Name = builder.Name;
            OwnerId = builder.Owner;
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
            builder.Min = SlimBlock?.Min ?? default;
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
    }
}
