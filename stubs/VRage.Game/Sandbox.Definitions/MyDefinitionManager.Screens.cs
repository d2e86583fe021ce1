// Engine stand-in: the scenario categories among the loaded definitions.
using System.Collections.Generic;
using System.Linq;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public List<MyScenarioCategoryDefinition> GetScenarioCategoryDefinitions() => GetDefinitionsOfType<MyScenarioCategoryDefinition>().ToList();
    }
}
