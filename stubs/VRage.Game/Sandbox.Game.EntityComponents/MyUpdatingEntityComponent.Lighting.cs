// Engine stand-in: a component updated in parallel gets its per-frame update as a parallel one; whether it failed when its entity entered the scene.
namespace Sandbox.Game.EntityComponents
{
    public abstract partial class MyUpdatingEntityComponent
    {
        public bool UpdateParallel { get; set; }

        public bool FailedOnSceneAdd { get; set; }

        public virtual void UpdateAfterSimulationParallel() { }

        public override void UpdateAfterSimulation()
        {
            if (UpdateParallel)
                UpdateAfterSimulationParallel();
        }
    }
}
