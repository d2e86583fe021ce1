// Engine stand-in: a beacon block.
using Sandbox.ModAPI;
using VRage.Game;

namespace Sandbox.Game.Entities.Cube
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Beacon))]
    public partial class MyBeacon : MyFunctionalBlock, IMyBeacon
    {
    }
}
