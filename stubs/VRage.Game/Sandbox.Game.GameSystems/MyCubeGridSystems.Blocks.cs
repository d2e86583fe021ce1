// Engine stand-in: a grid's power distribution.
using Sandbox.Game.EntityComponents;

namespace Sandbox.Game.GameSystems
{
    public partial class MyCubeGridSystems
    {
        public MyResourceDistributorComponent ResourceDistributor { get; } = new MyResourceDistributorComponent();
    }
}
