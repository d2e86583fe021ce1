// Engine stand-in: a light's glare: its intensity, size and extra glares.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_FlareDefinition))]
    public partial class MyFlareDefinition : MyDefinitionBase
    {
        public float Intensity = 1f;

        public float Size = 1f;

        public object SubGlares;
    }
}
