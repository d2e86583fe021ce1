// Engine stand-in: a grid as scripts see it.
namespace VRage.Game.ModAPI.Ingame
{
    public interface IMyCubeGrid
    {
    }
}
