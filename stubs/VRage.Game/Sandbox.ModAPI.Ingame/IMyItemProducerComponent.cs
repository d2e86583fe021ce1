// Engine stand-in: the in-game script interface of a component that makes items for its block.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyItemProducerComponent
    {
    }
}
