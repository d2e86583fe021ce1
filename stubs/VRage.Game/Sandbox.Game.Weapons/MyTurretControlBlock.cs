// Engine stand-in: a custom turret controller: who controls it, and whether it is aimed.
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.World;

namespace Sandbox.Game.Weapons
{
    [MyCubeBlockType(typeof(Sandbox.Common.ObjectBuilders.MyObjectBuilder_TurretControlBlock))]
    public partial class MyTurretControlBlock : MyFunctionalBlock
    {
        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        public bool IsAimed { get; set; }
    }
}
