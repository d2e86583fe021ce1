// Engine stand-in: whether an entity's parallel updates are on.
namespace Sandbox.Game.Entities
{
    public partial struct MyParallelUpdateFlag
    {
        private bool m_enabled;

        public void Enable(IMyParallelUpdateable entity) => m_enabled = true;
        public void Disable(IMyParallelUpdateable entity) => m_enabled = false;
        public MyParallelUpdateFlags GetFlags(IMyParallelUpdateable entity) => m_enabled ? MyParallelUpdateFlags.EachFrameParallel : MyParallelUpdateFlags.None;
    }
}
