// Engine stand-in: the mod interface of a component that makes items for its block.
namespace Sandbox.ModAPI
{
    public partial interface IMyItemProducerComponent : Ingame.IMyItemProducerComponent
    {
    }
}
