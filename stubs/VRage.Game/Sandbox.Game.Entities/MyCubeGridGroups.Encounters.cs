// Engine stand-in: the groups of physically joined grids.
using VRage.Groups;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGridGroups
    {
        public MyGroups<MyCubeGrid, MyGridPhysicalGroupData> Physical { get; } = new MyGroups<MyCubeGrid, MyGridPhysicalGroupData>();
    }
}
