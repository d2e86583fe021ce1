// Engine stand-in: which antennas reach which; offline every antenna reaches every other, at any range.
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Game.Entity;

namespace Sandbox.Game.GameSystems
{
    public partial class MyAntennaSystem
    {
        public static MyAntennaSystem Static { get; } = new MyAntennaSystem();

        public void GetAllReachableReceivers(MyEntity transmitter, long identityId, HashSet<MyDataReceiver> result)
        {
            foreach (MyEntity entity in MyEntities.GetEntities().Where(e => !e.Closed))
            {
                if (entity.Components.TryGet(out MyDataReceiver receiver))
                    result.Add(receiver);
            }
        }

        public HashSet<MyDataReceiver> GetAllReachableReceivers(MyEntity transmitter, long identityId)
        {
            var result = new HashSet<MyDataReceiver>();
            GetAllReachableReceivers(transmitter, identityId, result);
            return result;
        }

        public static void GetCubeGridGroupSignalReceivers(MyCubeGrid grid, HashSet<IMySignalReceiverEntityComponent> result) =>
            result.UnionWith(GroupComponents<IMySignalReceiverEntityComponent>(grid));

        public static void GetCubeGridGroupBroadcasters(MyCubeGrid grid, HashSet<MyDataBroadcaster> result, long identityId = 0) =>
            result.UnionWith(GroupComponents<MyDataBroadcaster>(grid));

        private static IEnumerable<T> GroupComponents<T>(MyCubeGrid grid) where T : class
        {
            var grids = new List<MyCubeGrid>();
            MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid, grids);
            return grids.SelectMany(g => g.GetFatBlocks()).Select(block => block.Components.Get<T>()).Where(component => component != null);
        }
    }
}
