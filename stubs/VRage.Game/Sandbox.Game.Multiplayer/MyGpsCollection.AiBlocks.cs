// Engine stand-in: the name of a new GPS point at a player's position (see MyGpsCollection).
using System.Collections.Generic;
using System.Text;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyGpsCollection
    {
        public void GetNameForNewCurrent(StringBuilder name, long identityId, string playerName) => name.Append(playerName).Append(" #").Append(m_gpsByIdentity.GetValueOrDefault(identityId)?.Count + 1 ?? 1);
    }
}
