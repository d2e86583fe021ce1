// Engine stand-in: the debug switches of grid storage and pathfinding, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static bool GRID_STORAGE_KEEP_STORAGE_ITEM_AFTER_RETRIEVAL;
        public static bool GRID_STORAGE_TIMER_OVERRIDE;
        public static bool SHOW_PATHFINDING_CA_DEBUG;
    }
}
