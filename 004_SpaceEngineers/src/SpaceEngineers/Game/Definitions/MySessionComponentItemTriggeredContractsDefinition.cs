/*
 * Loads the settings for item-triggered contracts during Init by copying the spawn chance, the
 * enemy-faction flag and the contract entry list from the object builder.
 */
using System.Collections.Generic;
using Sandbox.Definitions;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using Sandbox.ObjectBuilders.Definitions;
using Sandbox.ModAPI;
using VRage.ModAPI;
using VRage.Game.Components.Session;
using VRage.Game;
using VRage.Game.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_SessionComponentItemTriggeredContractsDefinition))]
    public class MySessionComponentItemTriggeredContractsDefinition : MySessionComponentDefinition
    {
        /// <summary>
        /// Until Init runs, these defaults mean zero spawn chance, no enemy factions and a null
        /// entry list.
        /// </summary>
        public float SpawnChance = 0;
        public bool AllowEnemyFactions = false;
        public List<MyObjectBuilder_SessionComponentItemTriggeredContractsDefinition.ContractEntryData> ContractEntries = null;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var comBuilder = (MyObjectBuilder_SessionComponentItemTriggeredContractsDefinition)builder;

            SpawnChance = comBuilder.SpawnChance;
            AllowEnemyFactions = comBuilder.AllowEnemyFactions;
            // Assigns the builder's list by reference, so the builder and this definition share
            // the same entries.
            ContractEntries = comBuilder.ContractEntries;
        }
    }
}
