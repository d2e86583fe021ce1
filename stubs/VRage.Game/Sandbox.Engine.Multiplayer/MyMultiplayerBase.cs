// Engine stand-in: a multiplayer session (there is none offline: MyMultiplayer.Static is null).
namespace Sandbox.Engine.Multiplayer
{
    public abstract partial class MyMultiplayerBase
    {
    }
}
