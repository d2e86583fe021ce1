// Engine stand-in: holds the loaded definitions by id (container definitions by the id of the entities they make); definition classes
// are found by their MyDefinitionType attribute. A definition may be found by its subtype alone, and definitions of a kind as a list;
// the edge of a cube of each size.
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

        private readonly Dictionary<MyDefinitionId, MyContainerDefinition> m_containerDefinitions = new Dictionary<MyDefinitionId, MyContainerDefinition>();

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

        public bool TryGetContainerDefinition(MyDefinitionId id, out MyContainerDefinition definition) => m_containerDefinitions.TryGetValue(id, out definition);

        public List<MyLCDTextureDefinition> GetLCDTexturesDefinitions() => GetDefinitionsOfType<MyLCDTextureDefinition>().ToList();

        public T GetDefinition<T>(string subtypeName) where T : MyDefinitionBase => GetDefinitionsOfType<T>().FirstOrDefault(d => d.Id.SubtypeName == subtypeName);

        public bool TryGetSpawnGroupDefinition(string subtypeId, out MySpawnGroupDefinition definition)
        {
            definition = GetDefinition<MySpawnGroupDefinition>(subtypeId);
            return definition != null;
        }

        public MyContractTypeDefinition GetContractType(string subtypeId) => GetDefinition<MyContractTypeDefinition>(subtypeId);

        public List<MySpawnGroupDefinition> GetSpawnGroupDefinitions() => GetDefinitionsOfType<MySpawnGroupDefinition>().ToList();

        public MyPrefabDefinition GetPrefabDefinition(string id) => GetDefinition<MyPrefabDefinition>(new MyDefinitionId(typeof(MyObjectBuilder_PrefabDefinition), id));

        public MyWeatherEffectDefinition GetWeatherEffect(string subtypeId) => GetDefinition<MyWeatherEffectDefinition>(subtypeId);

        public MyContainerTypeDefinition GetContainerTypeDefinition(string containerName) =>
            GetDefinition<MyContainerTypeDefinition>(new MyDefinitionId(typeof(MyObjectBuilder_ContainerTypeDefinition), containerName));

        public List<MyTargetingGroupDefinition> GetTargetingGroupDefinitions() => GetDefinitionsOfType<MyTargetingGroupDefinition>().ToList();

        public List<MyScenarioCategoryDefinition> GetScenarioCategoryDefinitions() => GetDefinitionsOfType<MyScenarioCategoryDefinition>().ToList();

        public MyLootBagDefinition GetLootBagDefinition(VRage.Game.MyCubeSize size = VRage.Game.MyCubeSize.Large) => GetDefinitionsOfType<MyLootBagDefinition>().FirstOrDefault();

        public float GetCubeSize(VRage.Game.MyCubeSize size) => size == VRage.Game.MyCubeSize.Large ? 2.5f : 0.5f;

        public MyHandItemDefinition TryGetHandItemDefinition(ref MyDefinitionId id) => GetDefinition<MyHandItemDefinition>(id);
    }
}
