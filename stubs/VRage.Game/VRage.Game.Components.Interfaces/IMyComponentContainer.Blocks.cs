// Engine stand-in: a component of a container found by its type.
namespace VRage.Game.Components.Interfaces
{
    public partial interface IMyComponentContainer
    {
        bool TryGet<T>(out T component) where T : class;
    }
}
