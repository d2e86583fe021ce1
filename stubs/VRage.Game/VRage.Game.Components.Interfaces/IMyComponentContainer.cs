// Engine stand-in: what holds components (an entity's container).

namespace VRage.Game.Components.Interfaces
{
    public partial interface IMyComponentContainer
    {
    }
}
