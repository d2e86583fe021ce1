// Engine stand-in: the definition of a cube block (its integrity, PCU and airtightness from its builder).
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Utils;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_CubeBlockDefinition))]
    public partial class MyCubeBlockDefinition : MyDefinitionBase
    {
        public MyCubeSize CubeSize;

        // The targeting groups (subsystems) a block belongs to, which a definition or a test sets.
        public List<MyStringHash> TargetingGroups = new List<MyStringHash>();

        public bool MatchingTurretTargetingGroup(MyStringHash group) => TargetingGroups.Contains(group);

        // Whether a block's toolbar shows yes/no columns.
        public bool YesNoToolbarBackground;

        // The block's emissive colour preset.
        public MyStringHash EmissiveColorPreset;

        // The block's integrity and the PCU it costs (a block under construction costs one; a built one, unless its definition says more, as much).
        public const int PCU_CONSTRUCTION_STAGE_COST = 1;

        public float MaxIntegrity;

        /// <summary>The ratio of its maximum integrity below which the block is not functional.</summary>
        public float CriticalIntegrityRatio;

        public int PCU = PCU_CONSTRUCTION_STAGE_COST;

        /// <summary>Whether the block is airtight on all its faces.</summary>
        public bool IsAirTight;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var cubeBlock = (MyObjectBuilder_CubeBlockDefinition)builder;
            MaxIntegrity = cubeBlock.MaxIntegrity;
            CriticalIntegrityRatio = cubeBlock.CriticalIntegrityRatio;
            PCU = cubeBlock.PCU;
            IsAirTight = cubeBlock.IsAirTight;
        }
    }
}
