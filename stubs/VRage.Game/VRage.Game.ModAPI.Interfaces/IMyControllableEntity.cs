// Engine stand-in: an entity a player or an autopilot controls, as mods see it.
using VRage.ModAPI;

namespace VRage.Game.ModAPI.Interfaces
{
    public partial interface IMyControllableEntity
    {
        IMyControllerInfo ControllerInfo { get; }
        IMyEntity Entity { get; }
        IMyEntity RelativeDampeningTarget { get; set; }
    }
}
