// Engine stand-in: a grid's conveyor system.

namespace Sandbox.Game.GameSystems
{
    public partial class MyCubeGridSystems
    {
        public MyGridConveyorSystem ConveyorSystem { get; } = new MyGridConveyorSystem();
    }
}
