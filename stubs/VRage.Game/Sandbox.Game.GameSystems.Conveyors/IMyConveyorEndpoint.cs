// Engine stand-in: an end of the conveyor network.
namespace Sandbox.Game.GameSystems.Conveyors
{
    public partial interface IMyConveyorEndpoint
    {
    }
}
