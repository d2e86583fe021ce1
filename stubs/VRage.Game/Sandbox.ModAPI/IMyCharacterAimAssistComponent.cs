// Engine stand-in: the mod interface of a character's aim assist component.
namespace Sandbox.ModAPI
{
    public partial interface IMyCharacterAimAssistComponent
    {
    }
}
