// Engine stand-in: the mod interface of the basic mission block.
namespace Sandbox.ModAPI
{
    public partial interface IMyBasicMissionBlock : IMyTerminalBlock { }
}
