// Engine stand-in: a component of the session: loaded from and saved into the world, updated as its descriptor asks.
using System;
using System.Reflection;
using VRage.Game.Components.Session;
using VRage.ObjectBuilders;

namespace VRage.Game.Components
{
    public abstract class MySessionComponentBase
    {
        protected MySessionComponentBase()
        {
            MySessionComponentDescriptor descriptor = GetType().GetCustomAttribute<MySessionComponentDescriptor>(false);
            UpdateOrder = descriptor?.UpdateOrder ?? MyUpdateOrder.NoUpdate;
            Priority = descriptor?.Priority ?? 1000;
            ObjectBuilderType = descriptor?.ObjectBuilderType;
            ComponentType = descriptor?.ComponentType ?? GetType();
        }

        public string DebugName => GetType().Name;

        public MyUpdateOrder UpdateOrder { get; }

        public int Priority { get; }

        public Type ObjectBuilderType { get; }

        public Type ComponentType { get; }

        public bool Loaded { get; private set; }

        public bool Initialized { get; private set; }

        public MySessionComponentDefinition Definition { get; set; }

        public object Session { get; set; } = Sandbox.Game.World.MySession.Static;

        public virtual bool IsRequiredByGame => GetType().GetCustomAttribute<MySessionComponentDescriptor>(false)?.IsRequiredByGame ?? false;

        public virtual void Init(MyObjectBuilder_SessionComponent sessionComponent)
        {
            Initialized = true;
            if (sessionComponent?.Definition != null && Sandbox.Definitions.MyDefinitionManager.Static.TryGetDefinition(new MyDefinitionId(sessionComponent.Definition.Value), out MySessionComponentDefinition definition))
                Definition = definition;
        }

        public virtual void InitFromDefinition(MySessionComponentDefinition definition)
        {
            Definition = definition;
        }

        /// <summary>A new builder of the descriptor's type, naming the definition the component was made from.</summary>
        public virtual MyObjectBuilder_SessionComponent GetObjectBuilder()
        {
            if (ObjectBuilderType == null)
                return null;
            var builder = (MyObjectBuilder_SessionComponent)MyObjectBuilderSerializer.CreateNewObject(ObjectBuilderType);
            if (Definition != null)
                builder.Definition = Definition.Id;
            return builder;
        }

        public void LoadDataInternal()
        {
            LoadData();
            Loaded = true;
        }

        public void UnloadDataInternal()
        {
            if (!Loaded)
                return;
            UnloadData();
            Loaded = false;
        }

        public virtual void LoadData() { }
        protected virtual void UnloadData() { }
        public virtual void BeforeStart() { }
        public virtual void UpdateBeforeSimulation() { }
        public virtual void Simulate() { }
        public virtual void UpdateAfterSimulation() { }
        public virtual void Draw() { }
        public virtual void HandleInput() { }

        public virtual Type[] Dependencies => Type.EmptyTypes;
    }
}
