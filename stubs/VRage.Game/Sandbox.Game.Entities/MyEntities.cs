// Engine stand-in: the entities of the session, by id and by name.
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Entity;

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
    }
}
