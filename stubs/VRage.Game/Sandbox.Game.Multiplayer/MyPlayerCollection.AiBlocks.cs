// Engine stand-in: who controls a grid is worked out again; offline no player controls one (see MyPlayerCollection).
using Sandbox.Game.Entities;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyPlayerCollection
    {
        public static void UpdateControl(MyCubeGrid grid) { }
    }
}
