// Engine stand-in: the mod interface of a block that may be shaded from the sun.
namespace Sandbox.ModAPI
{
    public partial interface IMySolarOccludable : Ingame.IMySolarOccludable
    {
    }
}
