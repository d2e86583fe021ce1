// Engine stand-in: the in-game script interface of a block's resource storage.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyResourceStorageComponent
    {
    }
}
