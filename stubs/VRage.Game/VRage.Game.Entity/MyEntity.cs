// Engine stand-in: an entity with its component container, position and update flags; entering the scene, it asks the renderer for its render objects.
using System.Collections.Generic;
using VRage.Game.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game.Entity
{
    public partial class MyEntity : IMyEntity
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
            EntityId = objectBuilder.EntityId != 0 ? objectBuilder.EntityId : MyEntityIdentifier.AllocateId();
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
            BeforeDelete();
            Closing();
            OnClosing?.Invoke(this);
            OnClose?.Invoke(this);
            OnRemovedFromScene(this);
            Components.Clear();
            Sandbox.Game.Entities.MyEntities.Remove(this);
            Closed = true;
        }
    }

    /// <summary>Gives new entities unique ids.</summary>
    public static partial class MyEntityIdentifier
    {
        private static long m_lastId = 0x100000;

        public static long AllocateId() => System.Threading.Interlocked.Increment(ref m_lastId);
    }
}
