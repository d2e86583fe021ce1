// Engine stand-in: a character's health as a share of its maximum.
namespace Sandbox.Game.Components
{
    public partial class MyCharacterStatComponent
    {
        public float HealthRatio => Health != null ? Health.Value / Health.MaxValue : 0f;
    }
}
