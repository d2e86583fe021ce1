// Engine stand-in: the grid's oxygen system.
namespace Sandbox.Game.GameSystems
{
    public partial class MyCubeGridSystems
    {
        public MyGridGasSystem GasSystem { get; } = new MyGridGasSystem();
    }
}
