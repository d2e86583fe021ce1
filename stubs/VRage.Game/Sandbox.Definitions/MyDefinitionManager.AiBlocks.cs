// Engine stand-in: the loaded targeting groups (see MyDefinitionManager).
using System.Collections.Generic;
using System.Linq;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public List<MyTargetingGroupDefinition> GetTargetingGroupDefinitions() => GetDefinitionsOfType<MyTargetingGroupDefinition>().ToList();
    }
}
