// Engine stand-in: the systems of a grid.
namespace Sandbox.Game.GameSystems
{
    public partial class MyCubeGridSystems
    {
        public MyAiBlockSystem AiBlockSystem { get; } = new MyAiBlockSystem();
        public MyGridGyroSystem GyroSystem { get; } = new MyGridGyroSystem();
        public MyGroupControlSystem ControlSystem { get; } = new MyGroupControlSystem();
        public MyGridLandingSystem LandingSystem { get; } = new MyGridLandingSystem();
        public MyGridWheelSystem WheelSystem { get; } = new MyGridWheelSystem();
        public MyGridLockingSystem GridLockingSystem { get; } = new MyGridLockingSystem();
    }
}
