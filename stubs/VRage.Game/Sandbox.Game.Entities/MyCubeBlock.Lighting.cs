// Engine stand-in: a block's events when its model changes, its updates are turned off and it joins its grid's systems.
using System;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock
    {
        public event Action<MyCubeBlock> OnBlockModelChange;

        public event Action<MyCubeBlock> OnBlockDisableUpdates;

        public event Action<MyCubeBlock> OnBlockRegisteredToGridSystems;
    }
}
