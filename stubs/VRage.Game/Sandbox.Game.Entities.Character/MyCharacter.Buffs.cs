// Engine stand-in: the multipliers of a character that survival buffs set.
namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public float GrindingSpeedMultiplier { get; set; } = 1f;

        public float MovementSpeedMultiplier { get; set; } = 1f;
    }
}
