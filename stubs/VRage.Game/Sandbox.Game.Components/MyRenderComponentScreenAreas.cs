// Engine stand-in: the render of a block that draws its screens (offline nothing is drawn).
using Sandbox.Game.Entities;

namespace Sandbox.Game.Components
{
    public partial class MyRenderComponentScreenAreas : MyRenderComponentCubeBlock
    {
        public MyRenderComponentScreenAreas(MyCubeBlock block) { }
    }
}
