// Engine stand-in: the GPS points that follow an entity; offline, each request is carried out at once.
using System.Linq;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyGpsCollection
    {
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
