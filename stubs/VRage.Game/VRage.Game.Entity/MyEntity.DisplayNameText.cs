// Engine stand-in: the entity's name as shown.
namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public string DisplayNameText => DisplayName;
    }
}
