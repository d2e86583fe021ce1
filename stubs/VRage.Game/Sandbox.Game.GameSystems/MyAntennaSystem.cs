// Engine stand-in: which receivers a sender reaches: those within the broadcast radius of its grid's working antennas that its identity may use (no relays).
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyAntennaSystem
    {
        public static MyAntennaSystem Static { get; } = new MyAntennaSystem();

        public void GetAllReachableReceivers(MyEntity transmitter, long identityId, HashSet<MyDataReceiver> result)
        {
            var antennas = new HashSet<MyDataBroadcaster>();
            MyCubeGrid grid = (transmitter as MyCubeBlock)?.CubeGrid ?? transmitter as MyCubeGrid;
            if (grid != null)
                GetCubeGridGroupBroadcasters(grid, antennas, identityId);
            // An identity's message goes only over the antennas it may use; identity 0 (a signal) over any.
            var working = antennas.OfType<MyRadioBroadcaster>().Where(antenna => antenna.Enabled && (antenna.Entity as MyCubeBlock)?.IsWorking != false
                && (identityId == 0 || antenna.CanBeUsedByPlayer(identityId))).ToList();
            foreach (MyEntity entity in MyEntities.GetEntities().Where(e => !e.Closed))
            {
                if (entity.Components.TryGet(out MyDataReceiver receiver) && working.Any(antenna =>
                        Vector3D.Distance(antenna.Entity.PositionComp.GetPosition(), entity.PositionComp.GetPosition()) <= antenna.BroadcastRadius))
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
