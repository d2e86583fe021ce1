// Engine stand-in: an entity that owns a component of type T.
namespace VRage.Game.Components
{
    public partial interface IMyComponentOwner<T>
    {
        bool GetComponent(out T component);
    }
}
