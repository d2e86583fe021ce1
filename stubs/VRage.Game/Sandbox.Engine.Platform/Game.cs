// Engine stand-in: the kind of game process; offline it is never a dedicated server.
namespace Sandbox.Engine.Platform
{
    public static partial class Game
    {
        public static bool IsDedicated => false;
    }
}
