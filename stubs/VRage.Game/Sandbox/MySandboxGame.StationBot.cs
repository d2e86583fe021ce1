// Engine stand-in: the game time as a time span (it follows the frames).
using Sandbox.Game.World;
using VRage.Library.Utils;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public MyTimeSpan TotalTime => new MyTimeSpan(MySession.Static.ElapsedGameTime.Ticks);
    }
}
