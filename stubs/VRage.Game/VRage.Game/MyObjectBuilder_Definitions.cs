// Engine stand-in: a definitions file: definition builders of any type.
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_Definitions : MyObjectBuilder_Base
    {
        [XmlArrayItem("Definition")]
        public List<MyObjectBuilder_DefinitionBase> Definitions = new List<MyObjectBuilder_DefinitionBase>();
    }
}
