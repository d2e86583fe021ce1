// Engine stand-in: spawn groups and contract types of the definition manager, by subtype.
using System.Linq;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public bool TryGetSpawnGroupDefinition(string subtypeId, out MySpawnGroupDefinition definition)
        {
            definition = GetDefinitionsOfType<MySpawnGroupDefinition>().FirstOrDefault(d => d.Id.SubtypeName == subtypeId);
            return definition != null;
        }

        public MyContractTypeDefinition GetContractType(string subtypeId) => GetDefinitionsOfType<MyContractTypeDefinition>().FirstOrDefault(d => d.Id.SubtypeName == subtypeId);
    }
}
