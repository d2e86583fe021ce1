// Engine stand-in: a room of a grid and its oxygen.
namespace Sandbox.Game.GameSystems
{
    public partial class MyOxygenRoom
    {
        public bool IsAirtight { get; set; }

        public float OxygenLevel(float gridSize) => 0f;
    }
}
