// Engine stand-in: a script over a character's stats, updated by its stat component.
using System.Collections.Generic;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using VRage.Game.ModAPI;
using VRage.Utils;

namespace Sandbox.Game.Components
{
    public partial class MyStatLogic
    {
        protected Dictionary<MyStringHash, MyEntityStat> m_stats;

        public MyCharacter Character { get; private set; }

        public virtual void Init(IMyCharacter character, Dictionary<MyStringHash, MyEntityStat> stats, string scriptName)
        {
            Character = character as MyCharacter;
            m_stats = stats;
        }

        public virtual void Update100() { }
    }
}
