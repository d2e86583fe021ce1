// Engine stand-in: a cargo container: a block with an inventory.
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.Game.Entity;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_CargoContainer))]
    public partial class MyCargoContainer : MyTerminalBlock
    {
        public MyCargoContainer()
        {
            Components.Add<MyInventoryBase>(new MyInventory());
        }
    }
}
