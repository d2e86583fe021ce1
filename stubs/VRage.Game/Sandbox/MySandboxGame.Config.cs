// Engine stand-in: the player's settings the game reads.
using Sandbox.Engine.Utils;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public static MyConfig Config { get; } = new MyConfig();
    }
}
