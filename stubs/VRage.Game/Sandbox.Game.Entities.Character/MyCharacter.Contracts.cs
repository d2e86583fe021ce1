// Engine stand-in: a character's inventory, its radio receiver and the identity that controls it.
using VRage.Game.Entity;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public MyCharacter()
        {
            Components.Add<MyInventoryBase>(new MyInventory());
            Components.Add<Sandbox.Game.Entities.Cube.MyDataReceiver>(new Sandbox.Game.Entities.Cube.MyRadioReceiver());
        }

        public long GetPlayerIdentityId() => GetIdentity()?.IdentityId ?? 0;
    }
}
