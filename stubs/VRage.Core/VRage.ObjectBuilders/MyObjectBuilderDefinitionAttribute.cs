// Engine stand-in: marks a class as an object builder that the serializer registers.
using System;

namespace VRage.ObjectBuilders
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MyObjectBuilderDefinitionAttribute : Attribute
    {
        public MyObjectBuilderDefinitionAttribute(Type obsoleteBy = null, string legacyName = null)
        {
        }
    }

    /// <summary>Marks a list whose items may be of types derived from the declared item type, or null.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DynamicNullableObjectBuilderItemAttribute : Attribute
    {
        public DynamicNullableObjectBuilderItemAttribute(bool defaultTypeCommon = false)
        {
        }
    }
}
