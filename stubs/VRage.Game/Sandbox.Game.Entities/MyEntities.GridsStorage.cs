// Engine stand-in: entities made from container definitions; the definitions hold none, so none is made.
using VRage.Game;
using VRage.Game.Entity;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        public static MyEntity CreateFromComponentContainerDefinitionAndAdd(MyDefinitionId entityContainerDefinitionId) => null;
    }
}
