// Engine stand-in: the attributes and flags of the engine's binary serializer.
using System;

namespace VRage.Serialization
{
    [Flags]
    public enum MyObjectFlags
    {
        None = 0,
        Nullable = 1 << 0,
        DefaultZero = 1 << 1,
    }

    [Flags]
    public enum MyPrimitiveFlags
    {
        None = 0,
        Normalized = 1 << 0,
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class SerializeAttribute : Attribute
    {
        public SerializeAttribute(MyObjectFlags flags)
        {
        }

        public SerializeAttribute(MyPrimitiveFlags primitiveFlags)
        {
        }
    }

    /// <summary>The member may hold null; the binary serializer then writes a null marker.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class NullableAttribute : Attribute
    {
    }
}
