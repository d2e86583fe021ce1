// Engine stand-in: a safe zone; the grids inside are those the world or a test puts in it.
using System.Collections.Generic;
using VRage.Game.Entity;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities
{
    public partial class MySafeZone : MyEntity
    {
        public List<IMyCubeGrid> GridsInside { get; } = new List<IMyCubeGrid>();

        public List<IMyCubeGrid> GetGridsInside() => GridsInside;
    }
}
