// Engine stand-in: the definition of an ammo: its speed and range.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_AmmoDefinition))]
    public partial class MyAmmoDefinition : MyDefinitionBase
    {
        public float DesiredSpeed;
        public float MaxTrajectory;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ammo = (MyObjectBuilder_AmmoDefinition)builder;
            DesiredSpeed = ammo.DesiredSpeed;
            MaxTrajectory = ammo.MaxTrajectory;
        }
    }
}
