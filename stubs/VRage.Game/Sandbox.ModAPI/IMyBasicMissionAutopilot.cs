// Engine stand-in: the autopilot mission of the basic mission block.
namespace Sandbox.ModAPI
{
    public partial interface IMyBasicMissionAutopilot : IMyBasicMissionComponent { }
}
