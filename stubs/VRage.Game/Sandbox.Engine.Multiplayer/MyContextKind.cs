// Engine stand-in: what a client has open in the terminal, as its state tells the server.
namespace Sandbox.Engine.Multiplayer
{
    public enum MyContextKind
    {
        None,
        Terminal,
        Inventory,
        Production,
    }
}
