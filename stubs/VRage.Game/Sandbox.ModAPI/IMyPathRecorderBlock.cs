// Engine stand-in: the mod interface of the path recorder block.
namespace Sandbox.ModAPI
{
    public partial interface IMyPathRecorderBlock { }
}
