// Engine stand-in: an entity is made with the components of its container definition, each inited from its own definition.
using System;
using Sandbox.Definitions;
using VRage.ObjectBuilders;

namespace VRage.Game.Components
{
    public partial class MyEntityComponentContainer
    {
        public void InitComponents(MyDefinitionId id)
        {
            if (!MyDefinitionManager.Static.TryGetContainerDefinition(id, out MyContainerDefinition container))
                return;
            foreach (MyObjectBuilder_ContainerDefinition.DefaultComponentBuilder entry in container.DefaultComponents)
            {
                if (!MyObjectBuilderSerializer.TryGetType(entry.BuilderType, out Type builderType))
                    continue;
                MyComponentBase component = MyComponentFactory.CreateInstanceByTypeId<MyComponentBase>(builderType);
                if (component == null)
                    continue;
                if (MyDefinitionManager.Static.TryGetEntityComponentDefinition(new MyDefinitionId(builderType, entry.SubtypeId), out MyComponentDefinitionBase definition))
                    component.Init(definition);
                Add(MyComponentFactory.GetComponentType(component.GetType()), component);
            }
        }
    }
}
