// Engine stand-in: an entity as scripts see it.
using VRage.Game.Components;

namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyEntity
    {
        MyEntityComponentContainer Components { get; }
    }
}
