// Engine stand-in: names the builder a definition class is loaded from.
using System;
using System.Reflection;

namespace VRage.Game.Definitions
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MyDefinitionTypeAttribute : Attribute
    {
        public readonly Type ObjectBuilderType;

        public readonly Type PostProcessor;

        public MyDefinitionTypeAttribute(Type objectBuilderType, Type postProcessor = null)
        {
            ObjectBuilderType = objectBuilderType;
            PostProcessor = postProcessor;
        }

        public static Type GetBuilderType(Type definitionType) => definitionType.GetCustomAttribute<MyDefinitionTypeAttribute>(false)?.ObjectBuilderType;
    }
}
