// Engine stand-in: whether a player may use an antenna (offline anyone may).
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyDataBroadcaster
    {
        public bool CanBeUsedByPlayer(long playerId) => true;
    }
}
