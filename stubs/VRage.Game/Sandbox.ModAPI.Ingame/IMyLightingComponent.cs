// Engine stand-in: the in-game script interface of a block's light.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyLightingComponent
    {
    }
}
