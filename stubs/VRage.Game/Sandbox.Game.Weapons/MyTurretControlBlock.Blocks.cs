// Engine stand-in: a custom turret controller aims with its direction block (a world or a test sets it), by its targeting system, on its timer.
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Interfaces;

namespace Sandbox.Game.Weapons
{
    public partial class MyTurretControlBlock : IMyTurretControlBlock, IMyTargetingReceiver, IMyUpdateTimer
    {
        public MyTerminalBlock DirectionSource { get; set; }

        public MyLargeTurretTargetingSystem TargetingSystem { get; } = new MyLargeTurretTargetingSystem();

        public uint TimerTick { get; private set; }

        public MyTerminalBlock GetDirectionSource() => DirectionSource;

        public void ChangeTimerTick(uint timeTickInFrames) => TimerTick = timeTickInFrames;
    }
}
