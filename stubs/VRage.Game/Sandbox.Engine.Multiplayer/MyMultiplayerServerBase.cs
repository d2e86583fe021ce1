// Engine stand-in: the server side of a multiplayer session (there is none offline).
namespace Sandbox.Engine.Multiplayer
{
    public abstract partial class MyMultiplayerServerBase : MyMultiplayerBase
    {
        public void ValidationFailed(ulong clientId) { }
    }
}
