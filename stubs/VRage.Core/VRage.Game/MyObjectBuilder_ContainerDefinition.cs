// Engine stand-in: the components that every entity of a definition's id is made with (by the builder type and subtype of each).
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ContainerDefinition : MyObjectBuilder_DefinitionBase
    {
        [XmlArrayItem("Component")]
        public List<DefaultComponentBuilder> DefaultComponents = new List<DefaultComponentBuilder>();

        public class DefaultComponentBuilder
        {
            public string BuilderType;

            public string SubtypeId;
        }
    }
}
