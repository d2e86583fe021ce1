// Engine stand-in: the time since the game started, which follows the frames.
namespace Sandbox
{
    public partial class MySandboxGame
    {
        public static int TotalTimeInMilliseconds => TotalGamePlayTimeInMilliseconds;
    }
}
