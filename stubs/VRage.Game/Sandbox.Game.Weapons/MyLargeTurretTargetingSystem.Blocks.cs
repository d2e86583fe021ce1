// Engine stand-in: what a turret's targeting aims at: a target entity, or a predicted position.
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Weapons
{
    public partial class MyLargeTurretTargetingSystem
    {
        public MyEntity Target { get; set; }

        public MyTargetPrediction TargetPrediction { get; } = new MyTargetPrediction();

        public partial class MyTargetPrediction
        {
            public bool UsePrediction { get; set; } = true;

            public Vector3D TargetPosition { get; set; }
        }
    }
}
