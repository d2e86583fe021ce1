// Engine stand-in: the interface of a station's salvage service.
namespace Sandbox.ModAPI
{
    public partial interface IMySalvageServiceComponent
    {
    }
}
