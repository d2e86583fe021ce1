// Engine stand-in: the component container of an entity; it saves and loads the components that are serialized.
using System;
using System.Collections.Generic;
using Sandbox.Definitions;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace VRage.Game.Components
{
    public class MyEntityComponentContainer : MyComponentContainer
    {
        public MyEntityComponentContainer(MyEntity entity)
        {
            Entity = entity;
        }

        public MyEntity Entity { get; }

        public event Action<Type, MyEntityComponentBase> ComponentAdded;

        public event Action<Type, MyEntityComponentBase> ComponentRemoved;

        public override void Add(Type type, MyComponentBase component)
        {
            base.Add(type, component);
            ComponentAdded?.Invoke(type, component as MyEntityComponentBase);
            if (Entity != null && Entity.InScene)
                component?.OnAddedToScene();
        }

        public override void Remove(Type type)
        {
            if (!m_components.TryGetValue(type, out MyComponentBase component))
                return;
            base.Remove(type);
            ComponentRemoved?.Invoke(type, component as MyEntityComponentBase);
        }

        public void OnAddedToScene()
        {
            foreach (MyComponentBase component in GetComponents())
                component.OnAddedToScene();
        }

        public void OnRemovedFromScene()
        {
            foreach (MyComponentBase component in GetComponents())
                component.OnRemovedFromScene();
        }

        /// <summary>Each serialized component's builder, under the name of the type it is stored as.</summary>
        public MyObjectBuilder_ComponentContainer Serialize(bool copy = false)
        {
            var builder = new MyObjectBuilder_ComponentContainer();
            foreach (KeyValuePair<Type, MyComponentBase> pair in m_components)
            {
                if (pair.Value != null && pair.Value.IsSerialized())
                {
                    MyObjectBuilder_ComponentBase data = pair.Value.Serialize(copy);
                    if (data != null)
                        builder.Components.Add(new MyObjectBuilder_ComponentContainer.ComponentData { TypeId = pair.Key.Name, Component = data });
                }
            }
            return builder.Components.Count > 0 ? builder : null;
        }

        /// <summary>Creates each saved component by its builder (MyComponentFactory), inits it from its definition and loads its state.</summary>
        public void Deserialize(MyObjectBuilder_ComponentContainer builder)
        {
            if (builder == null)
                return;
            foreach (MyObjectBuilder_ComponentContainer.ComponentData data in builder.Components)
            {
                if (data.Component == null)
                    continue;
                MyComponentBase component = Create(new MyDefinitionId(data.Component.TypeId, data.Component.SubtypeId));
                if (component == null)
                    continue;
                component.Deserialize(data.Component);
                Add(MyComponentFactory.GetComponentType(component.GetType()), component);
            }
        }

        public void InitComponents(MyDefinitionId id)
        {
            if (!MyDefinitionManager.Static.TryGetContainerDefinition(id, out MyContainerDefinition container))
                return;
            foreach (MyObjectBuilder_ContainerDefinition.DefaultComponentBuilder entry in container.DefaultComponents)
            {
                if (!MyObjectBuilderSerializer.TryGetType(entry.BuilderType, out Type builderType))
                    continue;
                MyComponentBase component = Create(new MyDefinitionId(builderType, entry.SubtypeId));
                if (component != null)
                    Add(MyComponentFactory.GetComponentType(component.GetType()), component);
            }
        }

        /// <summary>A component made for the id's builder type (MyComponentFactory), inited from the component definition of the id.</summary>
        private static MyComponentBase Create(MyDefinitionId id)
        {
            MyComponentBase component = MyComponentFactory.CreateInstanceByTypeId<MyComponentBase>(id.TypeId);
            if (component != null && MyDefinitionManager.Static.TryGetEntityComponentDefinition(id, out MyComponentDefinitionBase definition))
                component.Init(definition);
            return component;
        }
    }
}
