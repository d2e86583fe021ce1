// Engine stand-in: what holds components (an entity's container).
namespace VRage.Game.Components.Interfaces
{
    public interface IMyComponentContainer
    {
        bool TryGet<T>(out T component) where T : class;
    }
}
