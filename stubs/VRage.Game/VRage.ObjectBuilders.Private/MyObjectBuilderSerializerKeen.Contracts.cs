// Engine stand-in: makes a new builder of a type, with a subtype.
namespace VRage.ObjectBuilders.Private
{
    public static partial class MyObjectBuilderSerializerKeen
    {
        public static T CreateNewObject<T>(string subtypeName) where T : MyObjectBuilder_Base
        {
            var builder = (T)MyObjectBuilderSerializer.CreateNewObject(typeof(T));
            builder.SubtypeName = subtypeName;
            return builder;
        }
    }
}
