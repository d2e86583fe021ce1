// Engine stand-in: the textures LCD panels may show, and a definition by its subtype alone.
using System.Collections.Generic;
using System.Linq;
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public List<MyLCDTextureDefinition> GetLCDTexturesDefinitions() => GetDefinitionsOfType<MyLCDTextureDefinition>().ToList();

        public T GetDefinition<T>(string subtypeName) where T : MyDefinitionBase => GetDefinitionsOfType<T>().FirstOrDefault(d => d.Id.SubtypeName == subtypeName);
    }
}
