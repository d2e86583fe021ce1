// Engine stand-in: grids joined into groups; offline no grids are joined, so each grid is a group of its own.
using System.Collections.Generic;
using VRage.Groups;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGridGroups
    {
        public static MyCubeGridGroups Static { get; } = new MyCubeGridGroups();

        public MyGridGroups Mechanical { get; } = new MyGridGroups();

        // The groups of physically joined grids.
        public MyGroups<MyCubeGrid, MyGridPhysicalGroupData> Physical { get; } = new MyGroups<MyCubeGrid, MyGridPhysicalGroupData>();
    }

    public partial class MyGridGroups
    {
        public void GetGroupNodes(MyCubeGrid node, List<MyCubeGrid> result) => result.Add(node);
    }
}
