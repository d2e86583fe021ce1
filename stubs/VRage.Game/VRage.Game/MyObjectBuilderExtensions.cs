// Engine stand-in: the definition id a builder stands for (its type and subtype).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    public static partial class MyObjectBuilderExtensions
    {
        public static MyDefinitionId GetId(this MyObjectBuilder_Base builder) => new MyDefinitionId(builder.TypeId, builder.SubtypeId);
    }
}
