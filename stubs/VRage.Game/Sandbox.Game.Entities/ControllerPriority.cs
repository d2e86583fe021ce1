// Engine stand-in: which controller of a grid wins.
namespace Sandbox.Game.Entities
{
    public enum ControllerPriority
    {
        AutoPilot = 1, Primary, Secondary,
    }
}
