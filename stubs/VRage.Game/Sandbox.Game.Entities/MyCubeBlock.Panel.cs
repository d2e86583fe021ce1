// Engine stand-in: a block's use objects (of its model's detectors) and whether its skin was set up by a component.
using Sandbox.Game.Components;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock
    {
        public MyUseObjectsComponent UseObjectsComponent { get; set; }

        public bool InitSkinUpdateHandled { get; set; }
    }
}
