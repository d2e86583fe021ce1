// Engine stand-in: a character is an entity a player controls.
using VRage.Game.Entity;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter : Sandbox.Game.Entities.IMyControllableEntity
    {
        public MyEntity Entity => this;
    }
}
