// Engine stand-in: a component of an entity, as mods see it.
namespace VRage.Game.Components.Interfaces
{
    public partial interface IMyEntityComponentBase
    {
    }
}
