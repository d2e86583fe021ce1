// Engine stand-in: the root of every object builder (the data classes that are saved and loaded).
using System.Xml.Serialization;
using VRage.ModAPI;
using VRage.Network;
using VRage.Utils;

namespace VRage.ObjectBuilders
{
    public abstract class MyObjectBuilder_Base
    {
        public MyObjectBuilderType TypeId => GetType();

        [XmlIgnore]
        public MyStringHash SubtypeId { get; set; }

        public string SubtypeName
        {
            get => SubtypeId.String;
            set => SubtypeId = MyStringHash.GetOrCompute(value);
        }

        public virtual void Remap(IMyRemapHelper remapHelper)
        {
        }

        /// <summary>A deep copy, made by saving this builder to XML and loading it back.</summary>
        public MyObjectBuilder_Base Clone() => MyObjectBuilderSerializer.Clone(this);

        public class __n492b0a59f4b7b68b9d2eed03 : IMemberAccessor<MyObjectBuilder_Base, string> { }
        public class __n6cda8173ecb3abe08d28a167 : IMemberAccessor<MyObjectBuilder_Base, string> { }
        public class __ncddd9abc194279ae0d32676b : IMemberAccessor<MyObjectBuilder_Base, MyStringHash> { }
        public class __nf3feebe741fb66178289452c : IMemberAccessor<MyObjectBuilder_Base, MyStringHash> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_TypeId_String_Query_Type_Query : IMemberAccessor<MyObjectBuilder_Base, MyStringHash> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_SubtypeId_String_Query_SubtypeName_Query : IMemberAccessor<MyObjectBuilder_Base, MyStringHash> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_Context_String_Query_Name_Query : IMemberAccessor<MyObjectBuilder_Base, string> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ETypeId_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_Base, MyStringHash> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ESubtypeName_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_Base, string> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EName_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_Base, MyStringHash> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EDescription_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_Base, string> { }
    }
}
