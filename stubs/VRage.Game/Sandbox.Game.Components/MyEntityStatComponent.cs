// Engine stand-in: an entity's stats and the stat logic scripts over them (found by the host by name), made from its definition; the scripts get Update100 calls.
using System;
using System.Collections.Generic;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Utils;

namespace Sandbox.Game.Components
{
    public partial class MyEntityStatComponent : MyGameLogicComponent
    {
        protected readonly Dictionary<MyStringHash, MyEntityStat> m_stats = new Dictionary<MyStringHash, MyEntityStat>();

        private readonly List<MyStatLogic> m_scripts = new List<MyStatLogic>();

        private MyEntityStatComponentDefinition m_definition;

        public IEnumerable<MyEntityStat> Stats => m_stats.Values;

        public bool TryGetStat(MyStringHash statId, out MyEntityStat stat) => m_stats.TryGetValue(statId, out stat);

        public override void Init(MyComponentDefinitionBase definition)
        {
            m_definition = definition as MyEntityStatComponentDefinition;
            if (m_definition == null)
                return;
            foreach (MyDefinitionId statId in m_definition.Stats)
            {
                if (MyDefinitionManager.Static.TryGetDefinition(statId, out MyEntityStatDefinition statDefinition))
                    m_stats[statDefinition.Id.SubtypeId] = new MyEntityStat(statDefinition);
            }
            NeedsUpdate = MyEntityUpdateEnum.EACH_100TH_FRAME;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            if (m_definition == null || m_scripts.Count > 0 || !(Entity is IMyCharacter character))
                return;
            foreach (string script in m_definition.Scripts)
            {
                if (MyGameHost.StatLogicTypes.TryGetValue(script, out Type type))
                {
                    var logic = (MyStatLogic)Activator.CreateInstance(type);
                    logic.Init(character, m_stats, script);
                    m_scripts.Add(logic);
                }
            }
        }

        public override void UpdateAfterSimulation100()
        {
            foreach (MyStatLogic script in m_scripts)
                script.Update100();
        }
    }
}
