// Engine stand-in: spawns a block's inventory as a container floating in space; offline nothing floats, so nothing is spawned.
using VRage.Game.Components;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyEntityInventorySpawnComponent : MyEntityComponentBase
    {
        public bool SpawnInventoryContainer(bool spawnAboveEntity = true) => false;
    }
}
