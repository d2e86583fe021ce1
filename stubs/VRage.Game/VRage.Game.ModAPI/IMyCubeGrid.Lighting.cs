// Engine stand-in: a grid as mods see it is a grid as scripts see it.
namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeGrid : Ingame.IMyCubeGrid
    {
    }
}
