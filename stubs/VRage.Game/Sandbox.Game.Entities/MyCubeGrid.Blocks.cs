// Engine stand-in: whether a grid is shaded from the sun, and its occupied cockpits (a world or a test sets them); its blocks of a type.
using System.Collections.Generic;
using System.Linq;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public bool IsSolarOccluded { get; set; }

        public HashSet<MyCockpit> OccupiedBlocks { get; } = new HashSet<MyCockpit>();

        public IEnumerable<T> GetFatBlocks<T>() where T : MyCubeBlock => GetFatBlocks().OfType<T>().ToList();
    }
}
