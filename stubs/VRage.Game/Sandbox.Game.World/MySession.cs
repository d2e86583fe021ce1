// Engine stand-in: the running session: its settings, its components (by priority), the NPC grid claim system (the session component
// that implements it) and the frame counter; offline its game service is named "Offline" and it runs no simplified simulation.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public static MySession Static { get; set; } = new MySession();

        private readonly List<MySessionComponentBase> m_components = new List<MySessionComponentBase>();

        public MyObjectBuilder_SessionSettings Settings { get; set; } = new MyObjectBuilder_SessionSettings();

        public int GameplayFrameCounter { get; set; }

        public TimeSpan ElapsedGameTime { get; set; }

        public bool Ready { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>The folder of the world's save (the host sets it to the world file's folder).</summary>
        public string CurrentPath { get; set; }

        public bool IsUnloading { get; set; }

        public IReadOnlyList<MySessionComponentBase> Components => m_components;

        /// <summary>Adds a component; components are kept in the order of their priority.</summary>
        public void RegisterComponent(MySessionComponentBase component)
        {
            m_components.Add(component);
            m_components.Sort((a, b) => a.Priority.CompareTo(b.Priority));
        }

        public T GetComponent<T>() where T : MySessionComponentBase => m_components.OfType<T>().FirstOrDefault();

        public T GetComponentByInterfaceType<T>() where T : class => m_components.OfType<T>().FirstOrDefault();

        public IMyNPCGridClaimSessionComponent NPCGridClaimSystem => GetComponentByInterfaceType<IMyNPCGridClaimSessionComponent>();

        public static string GameServiceDisplayName => "Offline";

        public bool SimplifiedSimulation { get; set; }

        // The session's factions and NPC block limits.
        public MyFactionCollection Factions { get; } = new MyFactionCollection();

        public MyNPCBlockLimits NPCBlockLimits { get; } = new MyNPCBlockLimits();

        // The harvest counts the session keeps for its statistics.
        public int NumberHarvests { get; set; }

        public Dictionary<ulong, int> NumberHarvestedItems { get; } = new Dictionary<ulong, int>();

        public Dictionary<ulong, int> NumberCollectorHarvestedItems { get; } = new Dictionary<ulong, int>();

        // The session's creative mode and a player's creative tools (a world or a test sets them).
        public bool CreativeMode { get; set; }

        public bool HasCreativeRights { get; set; }

        public bool CreativeToolsActive { get; set; }

        public bool CreativeToolsEnabled(ulong user) => CreativeToolsActive;

        // The session's players and game mode; this machine's player: its identity, its character, the entity it controls, its GPS points and the
        // admin powers switched on.
        public MyPlayerCollection Players { get; } = new MyPlayerCollection();

        public MyPlayer LocalHumanPlayer => Players.GetPlayerById(new MyPlayer.PlayerId(Sync.MyId));

        public bool SurvivalMode { get; set; } = true;

        public long LocalPlayerId { get; set; }

        public MyCharacter LocalCharacter => LocalHumanPlayer?.Character;

        public IMyControllableEntity ControlledEntity => LocalHumanPlayer?.Controller?.ControlledEntity;

        public MyGpsCollection Gpss { get; } = new MyGpsCollection();

        public AdminSettingsEnum AdminSettings { get; set; }
    }
}
