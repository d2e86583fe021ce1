// Engine stand-in: the name an entity shows in logs.
namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public string DebugName => DisplayName ?? Name ?? EntityId.ToString();
    }
}
