// Engine stand-in: the running session: its settings, its components (by priority), the NPC grid claim system (the session component
// that implements it) and the frame counter; offline its game service is named "Offline" and it runs no simplified simulation.
using System;
using System.Collections.Generic;
using System.Linq;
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
    }
}
