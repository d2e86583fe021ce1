// Engine stand-in: a component that belongs to a character.
namespace Sandbox.Game.Entities.Character.Components
{
    public partial interface IMyCharacterComponent
    {
    }
}
