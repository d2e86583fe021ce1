// Engine stand-in: the logical groups of grids (grids joined by connectors and the like); offline none.
using VRage.Groups;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGridGroups
    {
        public MyGroups<MyCubeGrid, MyGridLogicalGroupData> Logical { get; } = new MyGroups<MyCubeGrid, MyGridLogicalGroupData>();
    }

    public partial class MyGridLogicalGroupData
    {
    }
}
