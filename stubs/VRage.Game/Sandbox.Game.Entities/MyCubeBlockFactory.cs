// Engine stand-in: makes cube blocks from their builders, by the block classes' MyCubeBlockType attribute (or that of the nearest base builder).
using System;
using System.Collections.Generic;
using System.Reflection;
using Sandbox.Game.Entities.Cube;
using VRage.Game;

namespace Sandbox.Game.Entities
{
    public static class MyCubeBlockFactory
    {
        private static readonly Dictionary<Type, Type> m_blockByBuilder = new Dictionary<Type, Type>();

        public static void RegisterFromAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                MyCubeBlockTypeAttribute attribute = type.GetCustomAttribute<MyCubeBlockTypeAttribute>(false);
                if (attribute != null)
                    m_blockByBuilder[attribute.ObjectBuilderType] = type;
            }
        }

        public static MyCubeBlock CreateCubeBlock(MyObjectBuilder_CubeBlock builder)
        {
            Type builderType = builder.GetType();
            while (builderType != null && !m_blockByBuilder.ContainsKey(builderType))
                builderType = builderType.BaseType;
            return builderType == null ? new MyCubeBlock() : (MyCubeBlock)Activator.CreateInstance(m_blockByBuilder[builderType]);
        }
    }
}
