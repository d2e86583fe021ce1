// Engine stand-in: the mod interface of a block (its grid and its grid changes), its ownership, power sink and emissive states (nothing is drawn offline).
using System;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using VRage.Game;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock : IMyCubeBlock
    {
        public bool IsMovedBySplit { get; set; }

        public MyIDModule IDModule { get; set; }

        public event Action<IMyCubeGrid> CubeGridChanged;

        public MyResourceSinkComponent ResourceSink { get; set; }

        public virtual void CheckEmissiveState(bool force = false) { }

        public bool SetEmissiveState(VRage.Utils.MyStringHash state, uint renderObjectId, string namedPart = null) => false;

        IMyCubeGrid IMyCubeBlock.CubeGrid => CubeGrid;

        /// <summary>An identity owns the block (as anyone does a block without owner), shares it as a member of the owner's faction, or is its enemy.</summary>
        public MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId) =>
            OwnerId == 0 || OwnerId == identityId ? MyRelationsBetweenPlayerAndBlock.Owner : GetUserRelationToOwner(identityId, MyRelationsBetweenPlayerAndBlock.Enemies);
    }
}
