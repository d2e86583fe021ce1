// Engine stand-in: spawn groups and contract types of the definition manager, by subtype.
namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public bool TryGetSpawnGroupDefinition(string subtypeId, out MySpawnGroupDefinition definition)
        {
            definition = GetDefinition<MySpawnGroupDefinition>(subtypeId);
            return definition != null;
        }

        public MyContractTypeDefinition GetContractType(string subtypeId) => GetDefinition<MyContractTypeDefinition>(subtypeId);
    }
}
