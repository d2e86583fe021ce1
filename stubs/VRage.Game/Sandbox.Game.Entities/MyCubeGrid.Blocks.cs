// Engine stand-in: whether a grid is shaded from the sun (a world or a test sets it).
namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public bool IsSolarOccluded { get; set; }
    }
}
