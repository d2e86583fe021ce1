// Engine stand-in: a block that controls its grid's movement (cockpits, remote controls, flight blocks).
using Sandbox.Game.Entities;
using VRage.Game.Entity;

namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyShipControl
    {
        ControllerPriority Priority { get; }
        MyCubeGrid CubeGrid { get; }
        MyEntity Entity { get; }
        void UpdateControls();
    }
}
