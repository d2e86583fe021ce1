// Engine stand-in: the weather definitions of the definition manager.
namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public MyWeatherEffectDefinition GetWeatherEffect(string subtypeId) => GetDefinition<MyWeatherEffectDefinition>(subtypeId);
    }
}
