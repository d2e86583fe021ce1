// Engine stand-in: a faction as mods see it.
using VRage.Game.ModAPI;

namespace Sandbox.Game.World
{
    public partial class MyFaction : IMyFaction
    {
    }
}
