// Engine stand-in: the session's bots by their player's serial number.
using System.Collections.Generic;

namespace Sandbox.Game.AI
{
    public partial class MyBotCollection
    {
        private readonly Dictionary<int, IMyBot> m_bots = new Dictionary<int, IMyBot>();

        public void Add(int serialNumber, IMyBot bot) => m_bots[serialNumber] = bot;

        public void Remove(int serialNumber) => m_bots.Remove(serialNumber);

        public T TryGetBot<T>(int serialNumber) where T : class, IMyBot => m_bots.TryGetValue(serialNumber, out IMyBot bot) ? bot as T : null;
    }
}
