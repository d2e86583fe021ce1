// Engine stand-in: the session's creative mode and a player's creative tools (a world or a test sets them).
namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public bool CreativeMode { get; set; }

        public bool HasCreativeRights { get; set; }

        public bool CreativeToolsActive { get; set; }

        public bool CreativeToolsEnabled(ulong user) => CreativeToolsActive;
    }
}
