// Engine stand-in: the GPS points of each identity, saved and loaded with the world.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;
using VRage.Game.ModAPI;
using VRage.Serialization;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyGpsCollection
    {
        private readonly Dictionary<long, List<IMyGps>> m_gpsByIdentity = new Dictionary<long, List<IMyGps>>();

        public void Add(long identityId, IMyGps gps)
        {
            if (!m_gpsByIdentity.TryGetValue(identityId, out List<IMyGps> list))
                m_gpsByIdentity[identityId] = list = new List<IMyGps>();
            list.Add(gps);
        }

        public SerializableDictionary<long, List<MyGps>> GetObjectBuilder() =>
            new SerializableDictionary<long, List<MyGps>>(m_gpsByIdentity.ToDictionary(pair => pair.Key, pair => pair.Value.OfType<MyGps>().ToList()));

        public void LoadGpss(SerializableDictionary<long, List<MyGps>> gpss)
        {
            foreach (var pair in gpss.Dictionary)
                pair.Value.ForEach(gps => Add(pair.Key, gps));
        }

        public void GetGpsList(long identityId, List<IMyGps> list)
        {
            if (m_gpsByIdentity.TryGetValue(identityId, out List<IMyGps> gpss))
                list.AddRange(gpss);
        }

        public IMyGps GetGps(long identityId, int hash) => m_gpsByIdentity.GetValueOrDefault(identityId)?.FirstOrDefault(gps => gps.Hash == hash);

        public MyGps GetGps(int hash) => m_gpsByIdentity.Values.SelectMany(list => list).FirstOrDefault(gps => gps.Hash == hash) as MyGps;

        // The name of a new GPS point at a player's position.
        public void GetNameForNewCurrent(StringBuilder name, long identityId, string playerName) => name.Append(playerName).Append(" #").Append(m_gpsByIdentity.GetValueOrDefault(identityId)?.Count + 1 ?? 1);

        // The GPS points that follow an entity; offline, each request is carried out at once.
        /// <summary>Adds the point to the identity, or to every player's identity for identity 0.</summary>
        public void SendAddGpsRequest(long identityId, ref MyGps gps, long entityId = 0, bool playSoundOnCreation = true)
        {
            if (entityId != 0)
                gps.EntityId = entityId;
            if (identityId != 0)
                Add(identityId, gps);
            else
            {
                foreach (MyPlayer player in MySession.Static.Players.GetOnlinePlayers())
                    Add(player.Identity.IdentityId, gps);
            }
        }

        public void SendDeleteContainerGpsRequest(long entityId)
        {
            foreach (var list in m_gpsByIdentity.Values)
                list.RemoveAll(gps => (gps as MyGps)?.EntityId == entityId);
        }

        public bool TryGetGpsByEntityId(long entityId, out MyGps gps)
        {
            gps = m_gpsByIdentity.Values.SelectMany(list => list).OfType<MyGps>().FirstOrDefault(g => g.EntityId == entityId);
            return gps != null;
        }

        public MyGps GetGpsByEntityId(long identityId, long entityId) => m_gpsByIdentity.TryGetValue(identityId, out var list) ? list.OfType<MyGps>().FirstOrDefault(g => g.EntityId == entityId) : null;
    }
}
