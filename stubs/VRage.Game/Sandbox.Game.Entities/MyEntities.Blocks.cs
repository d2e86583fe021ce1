// Engine stand-in: an entity found by its id, or a default.
using VRage.Game.Entity;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        public static MyEntity GetEntityByIdOrDefault(long entityId, MyEntity defaultValue = null, bool allowClosed = false) =>
            TryGetEntityById(entityId, out MyEntity entity, allowClosed) ? entity : defaultValue;
    }
}
