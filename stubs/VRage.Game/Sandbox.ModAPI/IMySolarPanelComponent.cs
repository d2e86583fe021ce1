// Engine stand-in: the mod interface of a solar panel's logic.
namespace Sandbox.ModAPI
{
    public partial interface IMySolarPanelComponent
    {
    }
}
