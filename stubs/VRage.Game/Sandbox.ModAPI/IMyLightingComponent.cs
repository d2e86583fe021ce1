// Engine stand-in: the mod interface of a block's light.
namespace Sandbox.ModAPI
{
    public partial interface IMyLightingComponent : Ingame.IMyLightingComponent
    {
    }
}
