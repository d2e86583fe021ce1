// Engine stand-in: a custom turret controller: who controls it, and whether it is aimed.
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Interfaces;
using Sandbox.Game.World;

namespace Sandbox.Game.Weapons
{
    [MyCubeBlockType(typeof(Sandbox.Common.ObjectBuilders.MyObjectBuilder_TurretControlBlock))]
    public partial class MyTurretControlBlock : MyFunctionalBlock, IMyTurretControlBlock, IMyTargetingReceiver, IMyUpdateTimer
    {
        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        public bool IsAimed { get; set; }

        // A custom turret controller aims with its direction block (a world or a test sets it), by its targeting system, on its timer.
        public MyTerminalBlock DirectionSource { get; set; }

        public MyLargeTurretTargetingSystem TargetingSystem { get; } = new MyLargeTurretTargetingSystem();

        public uint TimerTick { get; private set; }

        public MyTerminalBlock GetDirectionSource() => DirectionSource;

        public void ChangeTimerTick(uint timeTickInFrames) => TimerTick = timeTickInFrames;
    }
}
