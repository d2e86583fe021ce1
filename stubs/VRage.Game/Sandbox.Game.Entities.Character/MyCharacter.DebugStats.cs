// Engine stand-in: a character's suit gases and battery (a world or a test gives them).
using Sandbox.Game.Entities.Character.Components;
using Sandbox.Game.GameSystems.Electricity;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public MyCharacterOxygenComponent OxygenComponent { get; set; }

        public MyBattery SuitBattery { get; set; }
    }
}
