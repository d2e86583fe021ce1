using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using VRage.Game;

namespace Sandbox.Game.EntityComponents.Interfaces
{
    /// <summary>
    /// A grid as a storage block lists it: a stored grid (by its id) or a grid nearby (by its entity id).
    /// </summary>
    public class MyGridStorageItemInfo
    {
        public Guid Id;

        public long EntityId;

        public string DisplayName;

        public long OwnerId;

        public MyStoredGridOwnershipKind OwnershipKind;

        public MyCubeSize GridType;

        public int BlockCount;

        public int PcuCount;

        public Dictionary<string, short> BlockLimits;
    }
}
