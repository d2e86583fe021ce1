// Engine stand-in: an entity with updates that may run in parallel.
namespace Sandbox.Game.Entities
{
    public partial interface IMyParallelUpdateable
    {
        MyParallelUpdateFlags UpdateFlags { get; }
        void UpdateBeforeSimulationParallel();
        void UpdateAfterSimulationParallel();
    }
}
