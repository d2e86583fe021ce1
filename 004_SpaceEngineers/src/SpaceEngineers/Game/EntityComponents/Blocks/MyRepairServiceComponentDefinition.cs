/*
 * Loads the repair-service settings from its object builder. The base cost per block is clamped to
 * 1..10000, both friendly discounts are floored at zero, and the non-repairable block ids are
 * copied into a fresh set.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Network;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_RepairServiceComponentDefinition))]
    public class MyRepairServiceComponentDefinition : MyComponentDefinitionBase
    {
        public HashSet<MyDefinitionId> NonRepairableBlocks;
        public int BaseCostPerBlock;
        public float FriendlyReputationDiscountMin;
        /// <summary>
        /// This default only lasts until Init, which overwrites it from the builder.
        /// </summary>
        public float FriendlyReputationDiscountMax = 0.1f;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            // A direct cast, so a builder of another type throws here; the check below only
            // catches a null builder.
            MyObjectBuilder_RepairServiceComponentDefinition def = (MyObjectBuilder_RepairServiceComponentDefinition)builder;
            if (def == null)
                return;

            // Clamp example: 0 becomes 1, and 20000 becomes 10000.
            BaseCostPerBlock = MathHelper.Clamp(def.BaseCostPerBlock, 1, 10000);
            FriendlyReputationDiscountMin = MathHelper.Max(def.FriendlyReputationDiscountMin, 0f);
            FriendlyReputationDiscountMax = MathHelper.Max(def.FriendlyReputationDiscountMax, 0f);

            // A new set is always created, so NonRepairableBlocks is non-null after Init even when
            // the builder lists no blocks.
            NonRepairableBlocks = new HashSet<MyDefinitionId>();

            if (def.NonRepairableBlocks != null)
            {
                foreach (var nonDefId in def.NonRepairableBlocks)
                {
                    NonRepairableBlocks.Add(nonDefId);
                }
            }
        }
    }
}
