// Engine stand-in: the environment of a sector: the ships' speed limits.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyEnvironmentDefinition : MyDefinitionBase
    {
        public float SmallShipMaxSpeed = 100f;
        public float LargeShipMaxSpeed = 100f;
    }
}
