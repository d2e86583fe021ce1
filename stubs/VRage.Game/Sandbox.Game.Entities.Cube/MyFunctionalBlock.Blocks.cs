// Engine stand-in: whether a block works in creative mode (a world or a test sets it).
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyFunctionalBlock
    {
        public bool IsCreativeModeEnabled { get; set; }
    }
}
