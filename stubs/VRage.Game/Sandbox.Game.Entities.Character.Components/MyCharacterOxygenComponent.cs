// Engine stand-in: the gases a character's suit stores, as fill levels from 0 to 1.
using System.Collections.Generic;
using VRage.Game;

namespace Sandbox.Game.Entities.Character.Components
{
    public partial class MyCharacterOxygenComponent
    {
        public static readonly MyDefinitionId OxygenId = new MyDefinitionId(typeof(MyObjectBuilder_GasProperties), "Oxygen");

        public static readonly MyDefinitionId HydrogenId = new MyDefinitionId(typeof(MyObjectBuilder_GasProperties), "Hydrogen");

        private readonly Dictionary<MyDefinitionId, float> m_fillLevels = new Dictionary<MyDefinitionId, float>();

        public float GetGasFillLevel(MyDefinitionId gasId) => m_fillLevels.TryGetValue(gasId, out float level) ? level : 0f;

        public void UpdateStoredGasLevel(ref MyDefinitionId gasId, float fillLevel) => m_fillLevels[gasId] = fillLevel;
    }
}
