// Engine stand-in: grids joined into groups; offline no grids are joined, so each grid is a group of its own.
using System.Collections.Generic;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGridGroups
    {
        public static MyCubeGridGroups Static { get; } = new MyCubeGridGroups();

        public MyGridGroups Mechanical { get; } = new MyGridGroups();
    }

    public partial class MyGridGroups
    {
        public void GetGroupNodes(MyCubeGrid node, List<MyCubeGrid> result) => result.Add(node);
    }
}
