// Engine stand-in: the in-game script interface of a block that may be shaded from the sun.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMySolarOccludable
    {
        bool IsSolarOccluded { get; }
    }
}
