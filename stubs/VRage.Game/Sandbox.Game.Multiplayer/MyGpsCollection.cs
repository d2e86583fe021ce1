// Engine stand-in: the GPS points of each identity.
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Screens.Helpers;
using VRage.Game.ModAPI;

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

        public void GetGpsList(long identityId, List<IMyGps> list)
        {
            if (m_gpsByIdentity.TryGetValue(identityId, out List<IMyGps> gpss))
                list.AddRange(gpss);
        }

        public IMyGps GetGps(long identityId, int hash) => m_gpsByIdentity.GetValueOrDefault(identityId)?.FirstOrDefault(gps => gps.Hash == hash);

        public MyGps GetGps(int hash) => m_gpsByIdentity.Values.SelectMany(list => list).FirstOrDefault(gps => gps.Hash == hash) as MyGps;
    }
}
