// Engine stand-in: a grid's wheels.
namespace Sandbox.Game.GameSystems
{
    public partial class MyGridWheelSystem
    {
    }
}
