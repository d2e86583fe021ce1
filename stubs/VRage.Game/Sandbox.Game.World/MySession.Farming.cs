// Engine stand-in: the harvest counts the session keeps for its statistics.
using System.Collections.Generic;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public int NumberHarvests { get; set; }

        public Dictionary<ulong, int> NumberHarvestedItems { get; } = new Dictionary<ulong, int>();

        public Dictionary<ulong, int> NumberCollectorHarvestedItems { get; } = new Dictionary<ulong, int>();
    }
}
