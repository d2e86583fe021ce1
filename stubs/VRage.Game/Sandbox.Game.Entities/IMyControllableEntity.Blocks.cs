// Engine stand-in: who controls an entity.
using Sandbox.Game.World;

namespace Sandbox.Game.Entities
{
    public partial interface IMyControllableEntity
    {
        MyControllerInfo ControllerInfo { get; }
    }
}
