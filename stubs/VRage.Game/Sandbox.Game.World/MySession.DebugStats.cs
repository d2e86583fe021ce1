// Engine stand-in: the character this machine's player controls.
using Sandbox.Game.Entities.Character;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public MyCharacter LocalCharacter => LocalHumanPlayer?.Character;
    }
}
