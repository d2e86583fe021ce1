// Engine stand-in: the state of a resource (power) on a grid.
namespace Sandbox.Game.EntityComponents
{
    public enum MyResourceStateEnum
    {
        Ok,
        NoPower,
    }
}
