// Engine stand-in: an entity that can lock on a target.
namespace Sandbox.Game.Entities
{
    public partial interface IMyTargetLockingCapableEntity
    {
    }
}
