// Engine stand-in: the mod interface of a solar food generator.
namespace Sandbox.ModAPI
{
    public partial interface IMySolarFoodGenerator : Ingame.IMySolarFoodGenerator
    {
    }
}
