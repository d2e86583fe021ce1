// Engine stand-in: the in-game script interface of a solar food generator.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMySolarFoodGenerator
    {
    }
}
