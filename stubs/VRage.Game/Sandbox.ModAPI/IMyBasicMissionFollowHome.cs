// Engine stand-in: the follow-home mission of the basic mission block.
namespace Sandbox.ModAPI
{
    public partial interface IMyBasicMissionFollowHome : IMyBasicMissionComponent { }
}
