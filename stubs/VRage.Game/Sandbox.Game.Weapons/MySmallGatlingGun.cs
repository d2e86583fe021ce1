// Engine stand-in: a plain fixed gun block. Its gun fires the ammo defined under the block's subtype; while it is told to shoot
// and works, it counts a shot each frame (no projectile flies offline). Its muzzle is the block's position.
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.Game.Weapons
{
    [MyCubeBlockType(typeof(MyObjectBuilder_SmallGatlingGun))]
    public partial class MySmallGatlingGun : MyUserControllableGun, IMyGunObject<MyGunBase>
    {
        public MyGunBase GunBase { get; } = new MyGunBase();

        public int ShotsFired { get; private set; }

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            GunBase.CurrentAmmoDefinition = MyDefinitionManager.Static.GetDefinition<MyAmmoDefinition>(new MyDefinitionId(typeof(MyObjectBuilder_AmmoDefinition), builder.SubtypeName));
            NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        public Vector3D GetMuzzlePosition() => PositionComp.GetPosition();

        public override void UpdateAfterSimulation()
        {
            base.UpdateAfterSimulation();
            if (IsShooting && IsWorking)
                ShotsFired++;
        }
    }
}
