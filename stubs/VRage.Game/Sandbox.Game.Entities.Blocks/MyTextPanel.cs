// Engine stand-in: an LCD panel: a functional block with one screen.
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI.Ingame;
using VRage.Game;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(Sandbox.Common.ObjectBuilders.MyObjectBuilder_TextPanel))]
    public partial class MyTextPanel : MyFunctionalBlock, IMyTextSurfaceProvider, IMyTextPanelComponentOwner
    {
        public MyTextPanelComponent PanelComponent { get; } = new MyTextPanelComponent();

        public int SurfaceCount => 1;

        public IMyTextSurface GetSurface(int index) => index == 0 ? PanelComponent : null;
    }
}
