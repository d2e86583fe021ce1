// Engine stand-in: the mod interface of the flight movement block.
namespace Sandbox.ModAPI
{
    public partial interface IMyFlightMovementBlock { }
}
