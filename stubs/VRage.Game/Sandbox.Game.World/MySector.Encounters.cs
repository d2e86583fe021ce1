// Engine stand-in: the main camera, at the origin looking forward.
using VRage.Game.Utils;

namespace Sandbox.Game.World
{
    public static partial class MySector
    {
        public static MyCamera MainCamera = new MyCamera();
    }
}
