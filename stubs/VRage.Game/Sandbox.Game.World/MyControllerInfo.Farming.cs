// Engine stand-in: the controller of an entity, the identity behind it, and whether it is this machine's player.
namespace Sandbox.Game.World
{
    public partial class MyControllerInfo
    {
        public MyEntityController Controller { get; set; }

        public long ControllingIdentityId => Controller?.Player?.Identity?.IdentityId ?? 0;

        public bool IsLocallyHumanControlled() => Controller?.Player != null && Controller.Player.Id.SteamId == Sandbox.Game.Multiplayer.Sync.MyId && !Controller.Player.IsBot;
    }
}
