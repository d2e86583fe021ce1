// Engine stand-in: a character: its stats, inventory, seat and movement.
using Sandbox.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Utils;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter : MyEntity, IMyCharacter
    {
        public MyCharacterStatComponent StatComp => Components.Get<MyCharacterStatComponent>();

        public MyEntity UsingEntity { get; set; }

        public MyCharacterReverbDetectorComponent ReverbDetectorComp { get; set; }

        public bool CanSprint { get; set; } = true;

        public float SpeedDebuff { get; private set; }

        public void SetCharacterSpeedDebuff(float debuff) => SpeedDebuff = debuff;

        public void DoDamage(float damage, MyStringHash damageType, bool sync, long attackerId = 0)
            => StatComp?.Health?.Decrease(damage);
    }

    public partial class MyCharacterReverbDetectorComponent
    {
        public int Grids;

        public int Voxels;
    }
}
