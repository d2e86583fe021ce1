// Engine stand-in: an entity with its component container, position, update flags, render component, inventory, model events and subparts; entering the scene, it asks the renderer for its render objects.
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Game;
using Sandbox.Game.Entities;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Game.Models;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Network;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game.Entity
{
    public class MyEntity : IMyEntity, IMyEventOwner
    {
        private MyEntityUpdateEnum m_needsUpdate;

        public MyEntity()
        {
            VRage.Sync.SyncBase.CreateFields(this);
            Components = new MyEntityComponentContainer(this);
            PositionComp = new MyPositionComponentBase();
            Components.Add(typeof(MyPositionComponentBase), PositionComp);
        }

        public long EntityId { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public MyEntityComponentContainer Components { get; }

        public MyPositionComponentBase PositionComp { get; set; }

        public MyGameLogicComponent GameLogic { get; set; }

        public MyEntity Parent { get; set; }

        public bool Closed { get; private set; }

        public bool MarkedForClose { get; private set; }

        public bool InScene { get; set; }

        public MatrixD WorldMatrix
        {
            get => PositionComp.WorldMatrix;
            set => PositionComp.WorldMatrix = value;
        }

        /// <summary>The update calls the host makes: this entity's own flags, and those of each updating component it holds.</summary>
        public virtual MyEntityUpdateEnum NeedsUpdate
        {
            get => m_needsUpdate;
            set => m_needsUpdate = value;
        }

        public Vector3D GetPosition() => PositionComp.GetPosition();

        public virtual void Init(MyObjectBuilder_EntityBase objectBuilder)
        {
            if (objectBuilder == null)
                return;
            SetBuilderType(objectBuilder);
            EntityId = objectBuilder.EntityId != 0 ? MyEntityIdentifier.MarkIdUsed(objectBuilder.EntityId) : MyEntityIdentifier.AllocateId();
            Name = objectBuilder.Name;
            if (objectBuilder.PositionAndOrientation.HasValue)
                PositionComp.WorldMatrix = objectBuilder.PositionAndOrientation.Value.GetMatrix();
            Components.Deserialize(objectBuilder.ComponentContainer);
        }

        public virtual MyObjectBuilder_EntityBase GetObjectBuilder(bool copy = false)
        {
            var builder = (MyObjectBuilder_EntityBase)MyObjectBuilderSerializer.CreateNewObject(BuilderType ?? typeof(MyObjectBuilder_EntityBase));
            builder.SubtypeName = m_subtypeName;
            builder.EntityId = EntityId;
            builder.Name = Name;
            builder.PositionAndOrientation = new MyPositionAndOrientation(WorldMatrix);
            builder.ComponentContainer = Components.Serialize(copy);
            return builder;
        }

        internal System.Type BuilderType { get; private set; }
        private string m_subtypeName;

        /// <summary>Remembers the builder type and subtype an entity was made from, so that it saves as the same.</summary>
        internal void SetBuilderType(MyObjectBuilder_Base builder)
        {
            BuilderType = builder.GetType();
            m_subtypeName = builder.SubtypeName;
        }

        public virtual void OnAddedToScene(object source)
        {
            InScene = true;
            Components.OnAddedToScene();
            Render.AddRenderObjects();
            AddedToScene?.Invoke(this);
        }

        public virtual void OnRemovedFromScene(object source)
        {
            InScene = false;
            Components.OnRemovedFromScene();
        }

        public virtual void UpdateOnceBeforeFrame() => OnUpdateOnceBeforeNextFrame?.Invoke(this);
        public virtual void UpdateBeforeSimulation() { }
        public virtual void UpdateBeforeSimulation10() { }
        public virtual void UpdateBeforeSimulation100() { }
        public virtual void UpdateAfterSimulation() { }
        public virtual void UpdateAfterSimulation10() { }
        public virtual void UpdateAfterSimulation100() { }

        protected virtual void Closing() { }

        public void Close()
        {
            if (MarkedForClose)
                return;
            MarkedForClose = true;
            OnMarkForClose?.Invoke(this);
            BeforeDelete();
            Closing();
            OnClosing?.Invoke(this);
            OnClose?.Invoke(this);
            OnRemovedFromScene(this);
            Components.Clear();
            Sandbox.Game.Entities.MyEntities.Remove(this);
            Closed = true;
        }

        public event Action<MyEntity> AddedToScene, RemovedFromScene, OnMarkForClose;

        public bool IsPreview { get; set; }

        public MyPhysicsComponentBase Physics { get; set; }

        protected virtual void BeforeDelete() { }

        public virtual void DisableUpdates() { }

        public MyEntity GetTopMostParent(Type type = null)
        {
            MyEntity entity = this;
            while (entity.Parent != null && (type == null || !type.IsInstanceOfType(entity)))
                entity = entity.Parent;
            return entity;
        }

        public string DisplayNameText => DisplayName;

        public string DebugName => DisplayName ?? Name ?? EntityId.ToString();

        public event Action<IMyEntity> OnClosing;

        public bool HasInventory => InventoryCount > 0;

        IMyInventory IMyEntity.GetInventory(int index) => this.GetInventory(index);

        private MyRenderComponentBase m_render = new MyRenderComponentBase();

        /// <summary>A render component set here joins the entity's components.</summary>
        public MyRenderComponentBase Render
        {
            get => m_render;
            set
            {
                m_render = value;
                Components.Add(typeof(MyRenderComponentBase), value);
            }
        }

        public void SetEmissiveParts(string emissiveName, Color emissivePartColor, float emissivity) { }

        public BoundingSphereD WorldVolume => PositionComp.WorldVolume;

        public event Action<MyEntity> OnClose;

        public virtual int InventoryCount => Components.Has<MyInventoryBase>() ? 1 : 0;

        public MyInventoryBase GetInventoryBase(int index = 0) => Components.Get<MyInventoryBase>();

        public event Action<MyEntity> OnModelRefresh;

        public event Action<MyEntity> OnDebugDraw;

        /// <summary>Makes the subpart of a model dummy in place of the engine's default one (null keeps the default).</summary>
        public Func<MyModelDummy, MyEntitySubpart.Data, MyEntitySubpart> InstantiateSubpartOverrideFunc;

        public bool NeedsWorldMatrix { get; set; } = true;

        public bool InvalidateOnMove { get; set; } = true;

        public Dictionary<string, MyEntitySubpart> Subparts { get; } = new Dictionary<string, MyEntitySubpart>();

        /// <summary>Raised once the model is (re)loaded.</summary>
        public void RefreshModels() => OnModelRefresh?.Invoke(this);

        public virtual void InitComponents() { }

        public event Action<MyEntity> OnUpdateOnceBeforeNextFrame;

        internal void RaiseUpdateOnceBeforeNextFrame() => OnUpdateOnceBeforeNextFrame?.Invoke(this);

        public MyHierarchyComponentBase Hierarchy
        {
            get
            {
                if (!Components.TryGet(out MyHierarchyComponentBase hierarchy))
                    Components.Add(hierarchy = new MyHierarchyComponentBase());
                return hierarchy;
            }
        }

        /// <summary>The entity itself or its nearest parent that is a cube block.</summary>
        public static MyEntity GetCubeBlockParent(MyEntity entity)
        {
            while (entity != null && !(entity is MyCubeBlock))
                entity = entity.Parent;
            return entity;
        }

        public bool Save { get; set; } = true;

        public MyModel Model => Render?.GetModel();

        public void Init(StringBuilder displayName, string model, MyEntity parentObject, float? scale)
        {
            InitComponents();
            DisplayName = displayName?.ToString();
            Parent = parentObject;
            PositionComp.Scale = scale;
        }
    }

    /// <summary>Gives new entities unique ids: never one that a loaded world uses.</summary>
    public static class MyEntityIdentifier
    {
        private static long m_lastId = 0x100000;

        public static long AllocateId() => System.Threading.Interlocked.Increment(ref m_lastId);

        /// <summary>An id loaded from a world: the ids handed out from now on come after it.</summary>
        public static long MarkIdUsed(long id)
        {
            if (id > m_lastId)
                m_lastId = id;
            return id;
        }

        public enum ID_OBJECT_TYPE
        {
            ENTITY,
            CONTRACT,
            CONTRACT_CONDITION,
            ENCOUNTER
        }

        public enum ID_ALLOCATION_METHOD
        {
            RANDOM
        }

        /// <summary>Ids of other objects than entities (contracts and their conditions) come from the same counter.</summary>
        public static long AllocateId(ID_OBJECT_TYPE objectType, ID_ALLOCATION_METHOD generationMethod = ID_ALLOCATION_METHOD.RANDOM) => AllocateId();
    }

    /// <summary>Engine stand-in: a moving part of an entity's model.</summary>
    public class MyEntitySubpart : MyEntity
    {
        /// <summary>What a subpart is made from.</summary>
        public struct Data
        {
        }
    }
}

namespace Sandbox.Game
{
    public static class MyEntityExtensions
    {
        public static MyInventory GetInventory(this VRage.Game.Entity.MyEntity entity, int index = 0) => entity.GetInventoryBase(index) as MyInventory;
    }
}
