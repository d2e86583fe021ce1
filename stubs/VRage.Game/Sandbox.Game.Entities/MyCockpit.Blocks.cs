// Engine stand-in: whether a cockpit has a pilot, and who controls it.
using Sandbox.Game.World;
using VRage.Game.Entity;
using VRage.Utils;

namespace Sandbox.Game.Entities
{
    public partial class MyCockpit : IMyControllableEntity
    {
        public bool IsOccupied => Pilot != null;

        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        MyEntity IMyControllableEntity.Entity => this;

        MyStringId IMyControllableEntity.ControlContext => default;
    }
}
