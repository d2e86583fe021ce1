// Engine stand-in: a block's integrity against its definition's maximum, the damage it takes, its deformation (saved with it) and its builder.
using System.Collections.Generic;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock
    {
        public float MaxIntegrity => BlockDefinition?.MaxIntegrity ?? 0f;

        public bool IsFullIntegrity => ComponentStack.IntegrityRatio >= 1f;

        public bool HasDeformation { get; set; }

        public long BuiltBy { get; set; }

        /// <summary>Offline blocks are not built of separate components, so none is missing.</summary>
        public void GetMissingComponents(Dictionary<string, int> addToDictionary) { }

        /// <summary>The block's integrity set by a repair: brought to full, the block is functional again.</summary>
        public void SetIntegrity_Server(float buildIntegrity, float integrity, MyIntegrityChangeEnum integrityChangeType, long grinderOwner)
        {
            ComponentStack.IntegrityRatio = MaxIntegrity > 0f ? integrity / MaxIntegrity : 1f;
            ComponentStack.IsFunctional |= IsFullIntegrity;
        }

        /// <summary>Damage done to the block (by a weapon, a collision or a grinder): its integrity falls by it, and its grid announces the damage and the attacker.</summary>
        public void DoDamage(float damage, VRage.Utils.MyStringHash damageType, bool sync, VRage.Game.ModAPI.MyHitInfo? hitInfo = null, long attackerId = 0)
        {
            if (MaxIntegrity > 0f)
                ComponentStack.IntegrityRatio = System.Math.Max(0f, ComponentStack.IntegrityRatio - damage / MaxIntegrity);
            CubeGrid?.RaiseBlockDamaged(this, damage, hitInfo, attackerId);
        }
    }

    public enum MyIntegrityChangeEnum
    {
        Repair
    }
}
