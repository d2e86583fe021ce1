// Engine stand-in: the spawn groups and prefabs of the definition manager.
using System.Collections.Generic;
using System.Linq;
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public List<MySpawnGroupDefinition> GetSpawnGroupDefinitions() => GetDefinitionsOfType<MySpawnGroupDefinition>().ToList();

        public MyPrefabDefinition GetPrefabDefinition(string id) => GetDefinition<MyPrefabDefinition>(new MyDefinitionId(typeof(MyObjectBuilder_PrefabDefinition), id));
    }
}
