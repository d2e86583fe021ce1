using System;
using Sandbox.Definitions;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using Sandbox.ObjectBuilders.Definitions;
using Sandbox.ModAPI;
using VRage.ModAPI;
using VRage.Game.Components.Session;
using VRage.Game;

namespace SpaceEngineers.Game.Definitions
{
    /// <summary>
    /// This is an example of a MySessionComponentDefinition.
    /// You can define parameters to be passed through the Modding API, which will be accessible to a mod in a similar
    /// way to an optional property of a definition.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_DemoComponentDefinition))]
    public class MyDemoComponentDefinition : MySessionComponentDefinition
    {
        public float Float;
        public int Int;
        public string String;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            // Init hands over the base builder type, so a builder that is not
            // MyObjectBuilder_DemoComponentDefinition throws InvalidCastException here.
            var comBuilder = (MyObjectBuilder_DemoComponentDefinition)builder;

            // Values are copied as given, with no range check, unlike the seed item rates.
            Float = comBuilder.Float;
            Int = comBuilder.Int;
            String = comBuilder.String;
        }
    }
}
