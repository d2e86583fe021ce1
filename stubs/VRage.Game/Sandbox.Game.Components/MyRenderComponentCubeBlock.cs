// Engine stand-in: the render component of a cube block, which knows its block.
using Sandbox.Game.Entities;
using VRage.Game.Components;

namespace Sandbox.Game.Components
{
    public partial class MyRenderComponentCubeBlock : MyRenderComponentBase
    {
        protected MyCubeBlock m_cubeBlock;

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            m_cubeBlock = Container.Entity as MyCubeBlock;
        }
    }
}
