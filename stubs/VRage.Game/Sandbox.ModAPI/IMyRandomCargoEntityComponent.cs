// Engine stand-in: the mod interface of a component that fills its entity's inventory with random cargo.
namespace Sandbox.ModAPI
{
    public partial interface IMyRandomCargoEntityComponent
    {
    }
}
