// Engine stand-in: the dedicated server's settings (offline there is no dedicated server).
using Sandbox.Engine.Utils;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public static MyConfigDedicated ConfigDedicated => null;
    }
}
