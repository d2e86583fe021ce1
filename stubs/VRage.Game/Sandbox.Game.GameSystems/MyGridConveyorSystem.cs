// Engine stand-in: the conveyor system of a grid; offline no connector is ever waiting.

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridConveyorSystem
    {
        public bool IsWaitingForConnectorConnection { get; set; }
    }
}
