// Engine stand-in: the script interface of what a player controls.

namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyControllableEntity
    {
    }
}
