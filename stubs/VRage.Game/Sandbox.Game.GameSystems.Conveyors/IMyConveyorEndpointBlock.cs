// Engine stand-in: a block that is an end of the conveyor network.
namespace Sandbox.Game.GameSystems.Conveyors
{
    public partial interface IMyConveyorEndpointBlock
    {
        IMyConveyorEndpoint ConveyorEndpoint { get; }

        bool AllowSelfPulling();

        PullInformation GetPullInformation();

        PullInformation GetPushInformation();

        void InitializeConveyorEndpoint();
    }
}
