// Engine stand-in: the builder of a stat component's definition.
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_EntityStatComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [XmlArrayItem("Stat")]
        public List<SerializableDefinitionId> Stats = new List<SerializableDefinitionId>();

        [XmlArrayItem("Script")]
        public List<string> Scripts = new List<string>();
    }
}
