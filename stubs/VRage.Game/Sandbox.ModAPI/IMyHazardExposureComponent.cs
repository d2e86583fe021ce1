// Engine stand-in: the mod interface of the hazard exposure session component.
namespace Sandbox.ModAPI
{
    public partial interface IMyHazardExposureComponent
    {
    }
}
