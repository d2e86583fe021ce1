// Engine stand-in: the mod interface of the global encounter component (nothing is called through it).
namespace Sandbox.ModAPI
{
    public partial interface IMyGlobalEncounterComponent
    {
    }
}
