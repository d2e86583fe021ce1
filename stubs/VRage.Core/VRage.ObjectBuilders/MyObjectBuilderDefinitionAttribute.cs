// Engine stand-in: marks a class as an object builder that the serializer registers.
using System;

namespace VRage.ObjectBuilders
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MyObjectBuilderDefinitionAttribute : Attribute
    {
        public readonly Type ObsoleteBy;

        public readonly string LegacyName;

        public MyObjectBuilderDefinitionAttribute(Type obsoleteBy = null, string legacyName = null)
        {
            ObsoleteBy = obsoleteBy;
            LegacyName = legacyName;
        }
    }

    /// <summary>Marks a list whose items may be of types derived from the declared item type, or null.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DynamicNullableObjectBuilderItemAttribute : Attribute
    {
        public readonly bool DefaultTypeCommon;

        public DynamicNullableObjectBuilderItemAttribute(bool defaultTypeCommon = false)
        {
            DefaultTypeCommon = defaultTypeCommon;
        }
    }
}
