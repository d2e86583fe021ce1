// Engine stand-in: the script interface of the path recorder block.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyPathRecorderBlock { }
}
