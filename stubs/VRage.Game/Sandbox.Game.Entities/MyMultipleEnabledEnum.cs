// Engine stand-in: whether all, some or none of a set of things are enabled.
namespace Sandbox.Game.Entities
{
    public enum MyMultipleEnabledEnum
    {
        NoObjects, AllDisabled, AllEnabled, Mixed,
    }
}
