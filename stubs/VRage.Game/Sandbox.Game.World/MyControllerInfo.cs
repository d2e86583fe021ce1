// Engine stand-in: who controls an entity.
using VRage.Game.ModAPI;

namespace Sandbox.Game.World
{
    public partial class MyControllerInfo : IMyControllerInfo
    {
    }
}
