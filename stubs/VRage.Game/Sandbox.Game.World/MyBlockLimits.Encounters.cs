// Engine stand-in: the blocks an identity built on each grid; a transfer takes a grid's count from one identity and gives it to another.
using System.Collections.Generic;
using VRage.Network;

namespace Sandbox.Game.World
{
    public partial class MyBlockLimits
    {
        public partial class MyGridLimitData
        {
            public long EntityId;
        }

        private static readonly Dictionary<long, MyGridLimitData> m_transfers = new Dictionary<long, MyGridLimitData>();

        public Dictionary<long, MyGridLimitData> BlocksBuiltByGrid { get; } = new Dictionary<long, MyGridLimitData>();

        public void AddTransferTransaction(MyGridLimitData gridData, long newOwner)
        {
            BlocksBuiltByGrid.Remove(gridData.EntityId);
            m_transfers[gridData.EntityId] = gridData;
        }

        public void FinishBlockTransfer(long gridEntityId, long newOwner)
        {
            if (m_transfers.Remove(gridEntityId, out MyGridLimitData gridData))
                BlocksBuiltByGrid[gridEntityId] = gridData;
        }

        [Event, Reliable, Broadcast]
        public static void TransferBlocksBuiltByID(long gridEntityId, long oldOwner, long newOwner)
        {
        }
    }
}
