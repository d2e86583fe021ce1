// Engine stand-in: the definition of an ammo: its speed and range.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyAmmoDefinition : MyDefinitionBase
    {
        public float DesiredSpeed;
        public float MaxTrajectory;
    }
}
