// Engine stand-in: an updating component asks for an update after each frame's simulation.
using VRage.ModAPI;

namespace Sandbox.Game.EntityComponents
{
    public abstract partial class MyUpdatingEntityComponent
    {
        public bool NeedsUpdateAfterSimulation
        {
            get => (NeedsUpdate & MyEntityUpdateEnum.EACH_FRAME) != 0;
            set => NeedsUpdate = value ? NeedsUpdate | MyEntityUpdateEnum.EACH_FRAME : NeedsUpdate & ~MyEntityUpdateEnum.EACH_FRAME;
        }
    }
}
