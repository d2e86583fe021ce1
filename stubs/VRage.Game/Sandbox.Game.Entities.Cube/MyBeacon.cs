// Engine stand-in: a beacon block.
using Sandbox.ModAPI;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyBeacon : MyFunctionalBlock, IMyBeacon
    {
    }
}
