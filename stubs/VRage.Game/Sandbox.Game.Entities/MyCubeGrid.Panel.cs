// Engine stand-in: whether a grid is being made by a split of another (offline grids do not split).
namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public bool BeingCreatedInSplit { get; set; }
    }
}
