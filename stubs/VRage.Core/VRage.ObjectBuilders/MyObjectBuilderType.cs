// Working replacement: the type id of an object builder (its class).
using System;

namespace VRage.ObjectBuilders
{
    public struct MyObjectBuilderType : IEquatable<MyObjectBuilderType>
    {
        private readonly Type m_type;

        public MyObjectBuilderType(Type type)
        {
            m_type = type;
        }

        public static implicit operator MyObjectBuilderType(Type type) => new MyObjectBuilderType(type);

        public static implicit operator Type(MyObjectBuilderType type) => type.m_type;

        public bool Equals(MyObjectBuilderType other) => m_type == other.m_type;
        public override bool Equals(object obj) => obj is MyObjectBuilderType other && Equals(other);
        public override int GetHashCode() => m_type?.GetHashCode() ?? 0;
        public static bool operator ==(MyObjectBuilderType a, MyObjectBuilderType b) => a.m_type == b.m_type;
        public static bool operator !=(MyObjectBuilderType a, MyObjectBuilderType b) => a.m_type != b.m_type;
        public override string ToString() => m_type?.Name ?? "";
    }
}
