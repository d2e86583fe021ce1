// Engine stand-in: makes entity components from their builders, by the component classes' MyComponentBuilder and MyComponentType attributes;
// a builder named there is known to the serializer even without its MyObjectBuilderDefinition.
using System;
using System.Collections.Generic;
using System.Reflection;
using VRage.ObjectBuilders;

namespace VRage.Game.Components
{
    public static class MyComponentFactory
    {
        private static readonly Dictionary<Type, Type> m_componentByBuilder = new Dictionary<Type, Type>();

        public static void RegisterFromAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                foreach (MyComponentBuilderAttribute attribute in type.GetCustomAttributes<MyComponentBuilderAttribute>(false))
                {
                    m_componentByBuilder[attribute.ObjectBuilderType] = type;
                    if (!MyObjectBuilderSerializer.TryGetType(attribute.ObjectBuilderType.Name, out _))
                        MyObjectBuilderSerializer.RegisterType(attribute.ObjectBuilderType);
                }
            }
        }

        /// <summary>The type a component is stored under in its container: the first type of its MyComponentType attribute, else its own.</summary>
        public static Type GetComponentType(Type componentType) =>
            componentType.GetCustomAttribute<MyComponentTypeAttribute>(true)?.ComponentType ?? componentType;

        public static T CreateInstanceByTypeId<T>(Type builderType) where T : MyComponentBase =>
            m_componentByBuilder.TryGetValue(builderType, out Type type) ? Activator.CreateInstance(type) as T : null;
    }
}
