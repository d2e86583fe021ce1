// Engine stand-in: the targeting groups (subsystems) a block belongs to, which a definition or a test sets (see MyCubeBlockDefinition).
using System.Collections.Generic;
using VRage.Utils;

namespace Sandbox.Definitions
{
    public partial class MyCubeBlockDefinition
    {
        public List<MyStringHash> TargetingGroups = new List<MyStringHash>();

        public bool MatchingTurretTargetingGroup(MyStringHash group) => TargetingGroups.Contains(group);
    }
}
