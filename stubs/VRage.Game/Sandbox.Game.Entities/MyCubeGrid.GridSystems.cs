// Engine stand-in: the systems of a grid (see MyCubeGridSystems).
using Sandbox.Game.GameSystems;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public MyCubeGridSystems GridSystems { get; } = new MyCubeGridSystems();
    }
}
