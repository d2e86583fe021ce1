// Engine stand-in: the world's block and PCU limits: its PCU from its settings; it sets no other, so every grid is within them.
using System.Collections.Generic;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public enum LimitResult
        {
            Passed,
            MaxGridSize,
            NoFaction,
            BlockTypeLimit,
            MaxBlocksPerPlayer,
            PCU,
            WorldPCU,
        }

        /// <summary>The world's PCU limit (its settings'); 0: none.</summary>
        public int TotalPCU => Settings.TotalPCU;

        public LimitResult IsWithinWorldLimits(Dictionary<string, short> blocks, Dictionary<string, int> exceededLimits, long ownerId, int pcu, int blockCount) => LimitResult.Passed;
    }
}
