// Engine stand-in: a character's inventory and the identity that controls it.
using System.Linq;
using Sandbox.Game.World;
using VRage.Game.Entity;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public MyCharacter()
        {
            Components.Add<MyInventoryBase>(new MyInventory());
        }

        public long GetPlayerIdentityId() => MySession.Static.Players.GetOnlinePlayers().FirstOrDefault(p => p.Character == this)?.Identity.IdentityId ?? 0;
    }
}
