// Engine stand-in: a character announces its death (see MyCharacter).
using System;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public event Action<MyCharacter> CharacterDied;
    }
}
