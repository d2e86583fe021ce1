// Engine stand-in: whether this machine is the server of a multiplayer session.
namespace Sandbox.Engine.Multiplayer
{
    public abstract partial class MyMultiplayerBase
    {
        public bool IsServer => true;
    }
}
