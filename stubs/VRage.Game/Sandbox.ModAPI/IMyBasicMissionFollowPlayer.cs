// Engine stand-in: the follow-player mission of the basic mission block.
namespace Sandbox.ModAPI
{
    public partial interface IMyBasicMissionFollowPlayer : IMyBasicMissionComponent
    {
        void FollowPlayer(long identityId);
        void StopFollowing();
    }
}
