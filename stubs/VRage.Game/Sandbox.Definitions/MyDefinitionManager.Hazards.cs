// Engine stand-in: the weather definitions of the definition manager.
using System.Linq;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public MyWeatherEffectDefinition GetWeatherEffect(string subtypeId) => GetDefinitionsOfType<MyWeatherEffectDefinition>().FirstOrDefault(d => d.Id.SubtypeName == subtypeId);
    }
}
