// Engine stand-in: the weapons a character may switch to (a world or a test sets them) and the switch it is set up to make.
using System.Collections.Generic;
using VRage.Game;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public HashSet<MyDefinitionId> AvailableWeapons { get; } = new HashSet<MyDefinitionId>();

        public MyDefinitionId? AutoswitchTo { get; private set; }

        public MyDefinitionId? AutoswitchBack { get; private set; }

        public bool CanSwitchToWeapon(MyDefinitionId? weaponDefinition) => weaponDefinition.HasValue && AvailableWeapons.Contains(weaponDefinition.Value);

        public void SetupAutoswitch(MyDefinitionId? switchToWeapon, MyDefinitionId? switchBackToWeapon)
        {
            AutoswitchTo = switchToWeapon;
            AutoswitchBack = switchBackToWeapon;
        }
    }
}
