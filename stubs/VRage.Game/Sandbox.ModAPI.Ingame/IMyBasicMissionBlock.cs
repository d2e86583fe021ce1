// Engine stand-in: the script interface of the basic mission block.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyBasicMissionBlock { }
}
