// Engine stand-in: the controls context of the controlled entity.
using VRage.Utils;

namespace Sandbox.Game.Entities
{
    public partial interface IMyControllableEntity
    {
        MyStringId ControlContext { get; }
    }
}
