// Engine stand-in: the container definitions, by the id of the entities they make.
using System.Collections.Generic;
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        private readonly Dictionary<MyDefinitionId, MyContainerDefinition> m_containerDefinitions = new Dictionary<MyDefinitionId, MyContainerDefinition>();

        public bool TryGetContainerDefinition(MyDefinitionId id, out MyContainerDefinition definition) => m_containerDefinitions.TryGetValue(id, out definition);
    }
}
