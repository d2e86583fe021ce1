// Engine stand-in: a trigger sphere of an entity; PlayerEntered is called when a player's character comes into it (the host checks each frame).
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyAreaTriggerComponent : MyEntityComponentBase
    {
        public MyAreaTriggerComponent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public double Radius { get; set; }

        public Vector3D Center { get; set; }

        public Action<long> PlayerEntered;

        private readonly HashSet<long> m_playersInside = new HashSet<long>();

        /// <summary>Calls PlayerEntered for each player whose character has come inside the sphere since the last check.</summary>
        internal void UpdatePlayersInside()
        {
            foreach (MyPlayer player in MySession.Static.Players.GetOnlinePlayers().Where(p => p.Character != null && p.Identity != null).ToList())
            {
                long identityId = player.Identity.IdentityId;
                if (Vector3D.Distance(player.Character.PositionComp.GetPosition(), Center) > Radius)
                    m_playersInside.Remove(identityId);
                else if (m_playersInside.Add(identityId))
                    PlayerEntered?.Invoke(identityId);
            }
        }
    }

    /// <summary>The triggers of an entity.</summary>
    public partial class MyTriggerAggregate : MyEntityComponentBase
    {
        public readonly System.Collections.Generic.List<MyAreaTriggerComponent> ChildComponents = new System.Collections.Generic.List<MyAreaTriggerComponent>();

        public void AddComponent(MyAreaTriggerComponent component) => ChildComponents.Add(component);

        /// <summary>Checks the triggers of the entities for players that came into them.</summary>
        public static void UpdateTriggers(IEnumerable<MyEntity> entities)
        {
            foreach (MyAreaTriggerComponent trigger in entities.Where(e => !e.Closed).SelectMany(e => e.Components.Get<MyTriggerAggregate>()?.ChildComponents.ToList() ?? new List<MyAreaTriggerComponent>()))
                trigger.UpdatePlayersInside();
        }
    }
}
