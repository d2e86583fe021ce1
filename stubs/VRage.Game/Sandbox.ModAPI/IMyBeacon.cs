// Engine stand-in: the mod interface of a beacon.
namespace Sandbox.ModAPI
{
    public partial interface IMyBeacon
    {
    }
}
