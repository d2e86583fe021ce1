// Engine stand-in: an entity a player or an autopilot controls.
namespace Sandbox.Game.Entities
{
    public partial interface IMyControllableEntity
    {
    }
}
