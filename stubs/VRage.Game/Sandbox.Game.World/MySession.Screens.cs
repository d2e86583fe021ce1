// Engine stand-in: the name of the game service the session is offered on.
namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public static string GameServiceDisplayName => "Offline";
    }
}
