// Engine stand-in: a group of blocks a turret may aim at (a subsystem).
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyTargetingGroupDefinition : MyDefinitionBase
    {
        public string ActionIcon;
    }
}
