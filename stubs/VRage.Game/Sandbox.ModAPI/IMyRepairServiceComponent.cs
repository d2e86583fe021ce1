// Engine stand-in: the interface of a station's repair service.
namespace Sandbox.ModAPI
{
    public partial interface IMyRepairServiceComponent
    {
    }
}
