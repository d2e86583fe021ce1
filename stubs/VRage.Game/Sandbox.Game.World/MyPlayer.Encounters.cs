// Engine stand-in: a player that a human plays (not a bot), and what it controls.
namespace Sandbox.Game.World
{
    public partial class MyPlayer
    {
        public bool IsRealPlayer => !IsBot;

        public MyEntityController Controller { get; } = new MyEntityController();
    }
}
