// Engine stand-in: the entities of the session, by id.
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        private static readonly Dictionary<long, MyEntity> m_entities = new Dictionary<long, MyEntity>();

        public static event Action<MyEntity> OnEntityAdd;

        public static event Action<MyEntity> OnEntityRemove;

        /// <summary>Registers an entity; in the scene, it and its components are added to the scene.</summary>
        public static void Add(MyEntity entity, bool insertIntoScene = true)
        {
            m_entities[entity.EntityId] = entity;
            if (insertIntoScene && !entity.InScene)
                entity.OnAddedToScene(entity);
            OnEntityAdd?.Invoke(entity);
        }

        /// <summary>Entity classes by the builder of their MyEntityType attribute.</summary>
        public static Dictionary<Type, Type> EntityTypes { get; } = new Dictionary<Type, Type>();

        /// <summary>Makes an entity from its builder (by its MyEntityType class, a grid for a grid's builder), inits it and adds it to the scene.</summary>
        public static MyEntity CreateFromObjectBuilderAndAdd(VRage.Game.MyObjectBuilder_EntityBase builder, bool fadeIn)
        {
            MyEntity entity = EntityTypes.TryGetValue(builder.GetType(), out Type type) ? (MyEntity)Activator.CreateInstance(type)
                : builder is VRage.Game.MyObjectBuilder_CubeGrid ? new MyCubeGrid() : new MyEntity();
            entity.Init(builder);
            Add(entity);
            return entity;
        }

        private static List<MyEntity> m_removedInFrame;

        /// <summary>Forgets an entity; during a frame, OnEntityRemove is raised when the frame ends, as the engine removes closed entities after the update.</summary>
        public static void Remove(MyEntity entity)
        {
            if (m_entities.Remove(entity.EntityId))
            {
                if (m_removedInFrame != null)
                    m_removedInFrame.Add(entity);
                else
                    OnEntityRemove?.Invoke(entity);
            }
        }

        /// <summary>Called by the host around each frame: removals wait until its end.</summary>
        internal static void BeginFrame() => m_removedInFrame = new List<MyEntity>();

        internal static void EndFrame()
        {
            List<MyEntity> removed = m_removedInFrame;
            m_removedInFrame = null;
            foreach (MyEntity entity in removed)
                OnEntityRemove?.Invoke(entity);
        }

        public static bool TryGetEntityById(long entityId, out MyEntity entity, bool allowClosed = false) =>
            m_entities.TryGetValue(entityId, out entity) && (allowClosed || !entity.Closed);

        public static bool TryGetEntityById<T>(long entityId, out T entity, bool allowClosed = false) where T : MyEntity
        {
            entity = TryGetEntityById(entityId, out MyEntity found, allowClosed) ? found as T : null;
            return entity != null;
        }

        public static MyEntity GetEntityById(long entityId, bool allowClosed = false) =>
            TryGetEntityById(entityId, out MyEntity entity, allowClosed) ? entity : null;

        public static bool EntityExists(long entityId) => m_entities.ContainsKey(entityId);

        public static List<MyEntity> GetEntities() => m_entities.Values.ToList();

        /// <summary>Forgets every entity (the host's reset).</summary>
        public static void Clear() => m_entities.Clear();

        // An entity found by its id, or a default.
        public static MyEntity GetEntityByIdOrDefault(long entityId, MyEntity defaultValue = null, bool allowClosed = false) =>
            TryGetEntityById(entityId, out MyEntity entity, allowClosed) ? entity : defaultValue;

        // Entities made from container definitions; the definitions hold none, so none is made.
        public static MyEntity CreateFromComponentContainerDefinitionAndAdd(MyDefinitionId entityContainerDefinitionId) => null;

        // The entities without a parent in a sphere (a grid is in it when one of its blocks is).
        public static List<MyEntity> GetTopMostEntitiesInSphere(ref BoundingSphereD sphere)
        {
            BoundingSphereD query = sphere;
            bool Inside(Vector3D position) => Vector3D.Distance(position, query.Center) <= query.Radius;
            return GetEntities().Where(e => e.Parent == null && (e is MyCubeGrid grid
                ? grid.GetBlocks().Any(block => Inside(grid.GridIntegerToWorld(block.Position)))
                : Inside(e.PositionComp.GetPosition()))).ToList();
        }

        // Whether a sphere of space is free, skipping the entities a test ignores (a planet fills its sphere unless voxels are ignored), and the entities in a box.
        public static Vector3D? TestPlaceInSpace(Vector3D basePos, float radius, Func<VRage.ModAPI.IMyEntity, bool> ignore = null, bool ignoreVoxels = false) =>
            m_entities.Values.Any(e => !e.Closed && ignore?.Invoke(e) != true && (e is MyPlanet planet
                ? !ignoreVoxels && Vector3D.Distance(planet.PositionComp.GetPosition(), basePos) < planet.MaximumRadius + radius
                : Vector3D.DistanceSquared(e.PositionComp.GetPosition(), basePos) < radius * radius)) ? null : basePos;

        public static void GetTopMostEntitiesInBox(ref BoundingBoxD box, List<MyEntity> result, MyEntityQueryType type = MyEntityQueryType.Both) =>
            MyGamePruningStructure.GetTopMostEntitiesInBox(ref box, result, type);
    }
}
