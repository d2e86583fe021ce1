// Engine stand-in: the session's bots. A new bot gets a player (serial numbers from 1), a character where it is spawned,
// the actions class of its behaviour (MyBehaviorDescriptor) and that class's logic; BotCreatedEvent follows on the next update.
using System;
using System.Collections.Generic;
using System.Reflection;
using Sandbox.Definitions;
using Sandbox.Game.AI.Actions;
using Sandbox.Game.AI.Logic;
using Sandbox.Game.AI.Pathfinding;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.AI
{
    [MySessionComponentDescriptor(MyUpdateOrder.BeforeSimulation, 1000)]
    public partial class MyAIComponent : MySessionComponentBase
    {
        private readonly List<(int Serial, MyBotDefinition Definition)> m_created = new List<(int, MyBotDefinition)>();

        private int m_lastSerial;

        public MyAIComponent() => Static = this;

        public static MyAIComponent Static { get; private set; }

        public event Action<int, MyBotDefinition> BotCreatedEvent;

        public MyBotCollection Bots { get; } = new MyBotCollection();

        /// <summary>No pathfinding here: reachability is not tested by paths.</summary>
        public IMyPathfinding Pathfinding => null;

        public int SpawnNewBot(MyAgentDefinition agentDefinition, Vector3D position, bool createdByPlayer = true, bool ignoreSpawnPoints = false)
        {
            int serial = ++m_lastSerial;
            MyIdentity identity = MySession.Static.Players.CreateNewIdentity(agentDefinition.Id.SubtypeName);
            var character = new MyCharacter { EntityId = MyEntityIdentifier.AllocateId() };
            character.PositionComp.SetPosition(position);
            MyEntities.Add(character);
            identity.ChangeCharacter(character);
            MyPlayer player = MySession.Static.Players.CreateNewPlayer(identity, new MyPlayer.PlayerId(Sync.MyId, serial));
            player.IsBot = true;
            MyAgentBot bot = agentDefinition is MyHumanoidBotDefinition ? new MyHumanoidBot(player, agentDefinition) : new MyAgentBot(player, agentDefinition);
            if (agentDefinition.BehaviorType != null && MyGameHost.BehaviorTypes.TryGetValue(agentDefinition.BehaviorType, out Type actionsType))
            {
                Type logicType = actionsType.GetCustomAttribute<BehaviorActionImplAttribute>()?.ImplLogicType;
                if (logicType != null)
                    bot.BotLogic = (MyBotLogic)Activator.CreateInstance(logicType, bot);
                bot.ActionsBase = (MyBotActionsBase)Activator.CreateInstance(actionsType, bot);
            }
            Bots.Add(serial, bot);
            m_created.Add((serial, agentDefinition));
            return serial;
        }

        public void RemoveBot(MyPlayer.PlayerId playerId, bool removeCharacter = false)
        {
            Bots.Remove(playerId.SerialId);
            MyPlayer player = MySession.Static.Players.GetPlayerById(playerId);
            if (player == null)
                return;
            if (removeCharacter)
                player.Character?.Close();
            MySession.Static.Players.RemovePlayer(player);
        }

        public override void UpdateBeforeSimulation()
        {
            var created = m_created.ToArray();
            m_created.Clear();
            foreach ((int serial, MyBotDefinition definition) in created)
                BotCreatedEvent?.Invoke(serial, definition);
        }
    }

    /// <summary>Engine stand-in: entities that bots have reserved, until the reservation's time runs out.</summary>
    [MySessionComponentDescriptor(MyUpdateOrder.NoUpdate, 1000)]
    public partial class MyAiTargetManager : MySessionComponentBase
    {
        private readonly Dictionary<long, int> m_reservedUntil = new Dictionary<long, int>();

        public MyAiTargetManager() => Static = this;

        public static MyAiTargetManager Static { get; private set; }

        public void ReserveEntity(long entityId, long reservationTimeMs) => m_reservedUntil[entityId] = MySandboxGame.TotalGamePlayTimeInMilliseconds + (int)reservationTimeMs;

        public void UnreserveEntity(long entityId) => m_reservedUntil.Remove(entityId);

        public bool IsEntityReserved(long entityId) => m_reservedUntil.TryGetValue(entityId, out int until) && MySandboxGame.TotalGamePlayTimeInMilliseconds < until;
    }
}
