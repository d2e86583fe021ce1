// Engine stand-in: whether NPCs are held back for lack of memory (never here).
namespace Sandbox
{
    public partial class MySandboxGame
    {
        public bool LimitNPCsOnLowMemory => false;
    }
}
