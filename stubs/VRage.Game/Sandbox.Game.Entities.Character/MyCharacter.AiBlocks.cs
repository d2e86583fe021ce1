// Engine stand-in: a character dies at its minimum health and announces it; the data of a target lock; the logic and blackboard of a bot character; its player's admin flags (none offline) (see MyCharacter).
using System;
using Sandbox.Game.AI;
using Sandbox.Game.AI.Logic;
using VRage.Game;
using VRage.Utils;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public event Action<MyCharacter> CharacterDied;
        public event Action<IMyBot, IMyBot> OnBotLogicChanged;

        public MyBotLogic BotLogic { get; set; }

        /// <summary>A character whose health reaches its minimum is dead, and says so once.</summary>
        internal void OnHealthChanged(MyEntityStat health)
        {
            if (IsDead || health.Value > health.MinValue)
                return;
            IsDead = true;
            CharacterDied?.Invoke(this);
        }

        public bool HasPlayerFlag(AdminSettingsEnum flag) => false;

        public bool TryGetBotMemory<T>(MyStringId id, out T value) where T : MyBBMemoryValue
        {
            value = null;
            return BotLogic?.Bot?.BotMemory?.CurrentTreeBotMemory.TryGetFromBlackboard(id, out value) == true;
        }

        public partial struct MyTargetData
        {
        }
    }
}
