// Engine stand-in: the id of a definition: its builder type and subtype.
using System;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace VRage.Game
{
    public struct MyDefinitionId : IEquatable<MyDefinitionId>
    {
        public MyObjectBuilderType TypeId;

        public MyStringHash SubtypeId;

        public MyDefinitionId(MyObjectBuilderType type, MyStringHash subtypeId)
        {
            TypeId = type;
            SubtypeId = subtypeId;
        }

        public MyDefinitionId(MyObjectBuilderType type, string subtypeName = null)
            : this(type, MyStringHash.GetOrCompute(subtypeName))
        {
        }

        /// <summary>A saved id; its type is named with or without the MyObjectBuilder_ prefix.</summary>
        public MyDefinitionId(SerializableDefinitionId id)
            : this(ParseType(id.TypeIdString), id.SubtypeName)
        {
        }

        public string SubtypeName => SubtypeId.String;

        public static Type ParseType(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (MyObjectBuilderSerializer.TryGetType(name, out Type type) || MyObjectBuilderSerializer.TryGetType("MyObjectBuilder_" + name, out type))
                return type;
            return null;
        }

        public static implicit operator MyDefinitionId(SerializableDefinitionId id) => new MyDefinitionId(id);

        public static implicit operator SerializableDefinitionId(MyDefinitionId id) => new SerializableDefinitionId(id.TypeId.ToString(), id.SubtypeName);

        public bool Equals(MyDefinitionId other) => TypeId == other.TypeId && SubtypeId == other.SubtypeId;
        public override bool Equals(object obj) => obj is MyDefinitionId other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(TypeId, SubtypeId);
        public static bool operator ==(MyDefinitionId a, MyDefinitionId b) => a.Equals(b);
        public static bool operator !=(MyDefinitionId a, MyDefinitionId b) => !a.Equals(b);
        public override string ToString() => TypeId + "/" + SubtypeName;

        public static MyDefinitionId Parse(string id)
        {
            int slash = id.IndexOf('/');
            return new MyDefinitionId(ParseType(id.Substring(0, slash)), id.Substring(slash + 1));
        }
    }
}
