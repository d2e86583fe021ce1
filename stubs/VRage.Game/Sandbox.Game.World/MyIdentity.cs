// Engine stand-in: an identity (a player's or an NPC's): its character and its contracts.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Character;

namespace Sandbox.Game.World
{
    public partial class MyIdentity
    {
        public long IdentityId { get; set; }

        public string DisplayName { get; set; }

        public MyCharacter Character { get; private set; }

        public List<long> ActiveContracts { get; } = new List<long>();

        public event Action<MyCharacter, MyCharacter> CharacterChanged;

        public void ChangeCharacter(MyCharacter character)
        {
            MyCharacter old = Character;
            Character = character;
            CharacterChanged?.Invoke(old, character);
        }

        // The identity's name as shown with its platform, and its block limits.
        public string DisplayPlatformName => DisplayName;

        public MyBlockLimits BlockLimits { get; }

        public MyIdentity() => BlockLimits = new MyBlockLimits(this);
    }
}
