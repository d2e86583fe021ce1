// Engine stand-in: makes the builder of a definition id (its type, with its subtype).
using VRage.Game;

namespace VRage.ObjectBuilders.Private
{
    public static partial class MyObjectBuilderSerializerKeen
    {
        public static MyObjectBuilder_Base CreateNewObject(MyDefinitionId id)
        {
            MyObjectBuilder_Base builder = MyObjectBuilderSerializer.CreateNewObject(id.TypeId);
            builder.SubtypeName = id.SubtypeName;
            return builder;
        }
    }
}
