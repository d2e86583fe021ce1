// Engine stand-in: the aim assist component as the character knows it.
namespace Sandbox.Game.Entities.Character.Components
{
    public partial interface IMyCharacterAimAssistComponent
    {
    }
}
