// Engine stand-in: makes the builder of a definition id, or of a type, with its subtype.
using VRage.Game;

namespace VRage.ObjectBuilders.Private
{
    public static class MyObjectBuilderSerializerKeen
    {
        public static MyObjectBuilder_Base CreateNewObject(MyDefinitionId id)
        {
            MyObjectBuilder_Base builder = MyObjectBuilderSerializer.CreateNewObject(id.TypeId);
            builder.SubtypeName = id.SubtypeName;
            return builder;
        }

        public static T CreateNewObject<T>(string subtypeName) where T : MyObjectBuilder_Base
        {
            var builder = (T)MyObjectBuilderSerializer.CreateNewObject(typeof(T));
            builder.SubtypeName = subtypeName;
            return builder;
        }
    }
}
