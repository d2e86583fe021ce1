/*
 * Reads the GPS color for the global encounters generator's session component definition from its
 * object builder during definition initialization.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Components.Session;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.SessionComponents
{
    [MyDefinitionType(typeof(MyObjectbuilder_GlobalEncountersGeneratorDefinition))]
    public class MyGlobalEncountersGeneratorDefinition : MySessionComponentDefinition
    {
        public ColorDefinitionRGBA GpsColor;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            // The base class fills the shared definition fields first.
            base.Init(builder);
            // A builder of any other type makes this cast throw.
            var objectBuilder = (MyObjectbuilder_GlobalEncountersGeneratorDefinition) builder;

            GpsColor = objectBuilder.GpsColor;
        }
    }
}
