// Engine stand-in: a safe zone, a sphere of its radius around its position; the grids inside are the world's grids within it.
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MySafeZone : MyEntity
    {
        public float Radius { get; set; }

        public List<IMyCubeGrid> GetGridsInside() => MyEntities.GetEntities().OfType<MyCubeGrid>()
            .Where(grid => !grid.Closed && Vector3D.Distance(grid.PositionComp.GetPosition(), PositionComp.GetPosition()) <= Radius).Cast<IMyCubeGrid>().ToList();
    }
}
