// Engine stand-in: a block as scripts see it.
namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyCubeBlock
    {
    }
}
