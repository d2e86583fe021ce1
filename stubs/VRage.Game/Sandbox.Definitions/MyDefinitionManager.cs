// Engine stand-in: holds the loaded definitions by id; definition classes are found by their MyDefinitionType attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public static MyDefinitionManager Static { get; } = new MyDefinitionManager();

        private static readonly Dictionary<Type, Type> m_definitionByBuilder = new Dictionary<Type, Type>();

        private readonly Dictionary<MyDefinitionId, MyDefinitionBase> m_definitions = new Dictionary<MyDefinitionId, MyDefinitionBase>();

        public static void RegisterFromAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                Type builderType = MyDefinitionTypeAttribute.GetBuilderType(type);
                if (builderType != null && !type.IsAbstract)
                    m_definitionByBuilder[builderType] = type;
            }
        }

        /// <summary>The definition made from a builder by the class registered for its type (or the nearest base type).</summary>
        public MyDefinitionBase Load(MyObjectBuilder_DefinitionBase builder)
        {
            Type builderType = builder.GetType();
            while (builderType != null && !m_definitionByBuilder.ContainsKey(builderType))
                builderType = builderType.BaseType;
            if (builderType == null)
                return null;
            var definition = (MyDefinitionBase)Activator.CreateInstance(m_definitionByBuilder[builderType]);
            definition.InitFromBuilder(builder);
            if (definition is MyContainerDefinition container)
                m_containerDefinitions[container.Id] = container;
            else
                AddDefinition(definition);
            return definition;
        }

        public void AddDefinition(MyDefinitionBase definition) => m_definitions[definition.Id] = definition;

        public void Clear()
        {
            m_definitions.Clear();
            m_containerDefinitions.Clear();
        }

        public MyDefinitionBase GetDefinition(MyDefinitionId id) => m_definitions.TryGetValue(id, out MyDefinitionBase definition) ? definition : null;

        public T GetDefinition<T>(MyDefinitionId id) where T : MyDefinitionBase => GetDefinition(id) as T;

        public bool TryGetDefinition<T>(MyDefinitionId id, out T definition) where T : MyDefinitionBase
        {
            definition = GetDefinition<T>(id);
            return definition != null;
        }

        public IEnumerable<T> GetDefinitionsOfType<T>() where T : MyDefinitionBase => m_definitions.Values.OfType<T>();

        public bool TryGetEntityComponentDefinition(MyDefinitionId id, out MyComponentDefinitionBase definition) => TryGetDefinition(id, out definition);

        public List<T> GetEntityComponentDefinitions<T>() where T : MyComponentDefinitionBase => GetDefinitionsOfType<T>().ToList();

        public MyCubeBlockDefinition GetCubeBlockDefinition(MyDefinitionId id) => GetDefinition<MyCubeBlockDefinition>(id);
    }
}
