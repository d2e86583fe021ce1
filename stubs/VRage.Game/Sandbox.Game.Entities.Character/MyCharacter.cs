// Engine stand-in: a character: its stats, inventory, seat and movement.
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Components;
using Sandbox.Game.Entities.Character.Components;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems.Electricity;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter : MyEntity, IMyCharacter, Sandbox.Game.Entities.IMyControllableEntity
    {
        public MyCharacterStatComponent StatComp => Components.Get<MyCharacterStatComponent>();

        public MyEntity UsingEntity { get; set; }

        public MyCharacterReverbDetectorComponent ReverbDetectorComp { get; set; }

        public bool CanSprint { get; set; } = true;

        public float SpeedDebuff { get; private set; }

        public void SetCharacterSpeedDebuff(float debuff) => SpeedDebuff = debuff;

        public void DoDamage(float damage, MyStringHash damageType, bool sync, long attackerId = 0)
            => StatComp?.Health?.Decrease(damage);

        // A character's aim (iron sights, head angle, snap point), its ladder and jetpack state (a world or a test sets them); its head is at its
        // origin.
        public bool IsIronSighted { get; set; }

        public bool IsOnLadder { get; set; }

        public bool JetpackRunning { get; set; }

        public float HeadLocalXAngle { get; private set; }

        public void SetHeadLocalXAngle(float angle) => HeadLocalXAngle = angle;

        public MatrixD GetHeadMatrix(bool includeY, bool includeX = true, bool forceHeadAnim = false, bool forceHeadBone = false, bool preferLocalOverSync = false) => WorldMatrix;

        public Vector3D GetAimAssistSnapPoint() => PositionComp.GetPosition();

        public void ActivateSnapFromComponent(long targetId) { }

        public void GetLinearVelocity(ref Vector3 velocity, bool useRemoteControlVelocity = true) { }

        // Whether a player (not a bot) controls a character, and its identity.
        public bool IsPlayer => MySession.Static.Players.GetOnlinePlayers().Any(player => player.Character == this && !player.IsBot);

        public MyIdentity GetIdentity() => MyPlayer.GetPlayerFromCharacter(this)?.Identity;

        // The multipliers of a character that survival buffs set.
        public float GrindingSpeedMultiplier { get; set; } = 1f;

        public float MovementSpeedMultiplier { get; set; } = 1f;

        // A character's inventory, its radio receiver and the identity that controls it.
        public MyCharacter()
        {
            Components.Add<MyInventoryBase>(new MyInventory());
            Components.Add<Sandbox.Game.Entities.Cube.MyDataReceiver>(new Sandbox.Game.Entities.Cube.MyRadioReceiver());
        }

        public long GetPlayerIdentityId() => GetIdentity()?.IdentityId ?? 0;

        // A character's suit gases and battery (a world or a test gives them).
        public MyCharacterOxygenComponent OxygenComponent { get; set; }

        public MyBattery SuitBattery { get; set; }

        // A character is an entity a player controls.
        public MyEntity Entity => this;

        // The seed the character holds, who controls it, and its controls context.
        public MyDefinitionId? EquippedSeedItemId { get; set; }

        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        public MyStringId ControlContext => MySpaceBindingCreator.CX_CHARACTER;

        // The weapons a character may switch to (a world or a test sets them) and the switch it is set up to make.
        public HashSet<MyDefinitionId> AvailableWeapons { get; } = new HashSet<MyDefinitionId>();

        public MyDefinitionId? AutoswitchTo { get; private set; }

        public MyDefinitionId? AutoswitchBack { get; private set; }

        public bool CanSwitchToWeapon(MyDefinitionId? weaponDefinition) => weaponDefinition.HasValue && AvailableWeapons.Contains(weaponDefinition.Value);

        public void SetupAutoswitch(MyDefinitionId? switchToWeapon, MyDefinitionId? switchBackToWeapon)
        {
            AutoswitchTo = switchToWeapon;
            AutoswitchBack = switchBackToWeapon;
        }

        // A character's life, radio, walking and animation events (nothing moves or animates here).
        public bool IsDead { get; set; }

        public MyRadioBroadcaster RadioBroadcaster { get; } = new MyRadioBroadcaster();

        public void Walk() { }

        public void TriggerCharacterAnimationEvent(string eventName, bool sync, string[] layers = null) { }
    }

    public partial class MyCharacterReverbDetectorComponent
    {
        public int Grids;

        public int Voxels;
    }
}
