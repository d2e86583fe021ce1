// Engine stand-in: the entity that is controlled.
using VRage.Game.Entity;

namespace Sandbox.Game.Entities
{
    public partial interface IMyControllableEntity
    {
        MyEntity Entity { get; }
    }
}
